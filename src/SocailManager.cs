/*
 * Menu-screen handlers. Start switches the MusicManager object's AudioSource back on and resets
 * time scale. The buttons open links, show the loading panel before loading a named scene, clear
 * the stored player name, quit, or request a reward video through Kaizen.Ads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SocailManager : MonoBehaviour {

    public GameObject loading;
    private void Awake()
    {
        loading.SetActive(false);
    }
    void Start () {
        // Runs on each entry to this scene, so music plays again even if another scene disabled
        // it.
        FindObjectOfType<MusicManager>().gameObject.GetComponent<AudioSource>().enabled = true;
        Time.timeScale = 1;
    }
	
	// Update is called once per frame
	void Update () {
     
    }

    #region button methods

    public void openThisLink(string link)
    {   
        Application.OpenURL(link);
    }
    public void gotoLevel(string levelName)
    {
        // The panel is activated before the load call so that it is visible while the scene loads.
        loading.SetActive(true);
        Application.LoadLevel(levelName);
    }
    public void getUserName()
    {
        PlayerPrefs.SetString("playerName",string.Empty);
       
	}
    public void quitGame()
    {
        Application.Quit();
    }
    public void showRewardVideo()
    {
        if (Kaizen.Ads)
        {
            Kaizen.Ads.ShowRewardBasedVideo();// Requesting Coins reward Ad from Kaizen.Ads in GameScene
        }
        else
        {
            Debug.Log("Kaizen Ads Instence not found");
        }
    }
    #endregion
}
