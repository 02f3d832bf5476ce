using UnityEngine;
using UnityEngine.SceneManagement;


public class SplashManager : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Invoke counts scaled time, so the 4 second delay assumes timeScale is not 0.
        Invoke("startGame", 4);
    }
    void startGame()
    {
        SceneManager.LoadScene("startMenu");
    }
	// Update is called once per frame
	void Update () {
	
	}
}
