using UnityEngine;

public class MusicManager : MonoBehaviour
{
    /// <summary>
    /// Only the first instance is kept; any later copy destroys its own GameObject.
    /// </summary>
    public static MusicManager instance;
    // Use this for initialization
    void Start()
    {
        if (!instance)
            instance = this;
        else
        {
            Destroy(this.gameObject);

        }

    }

    // Update is called once per frame
    void Update()
    {
        // The manager is kept across loads while the build index is 0 or 1. The first frame in any
        // higher-index scene destroys it, which stops the music.
        if (Application.loadedLevel < 2)      // avoiding Music Manger Destroy When Loaded Level 
        {
            DontDestroyOnLoad(transform.gameObject);
        }
        else
        {
            Destroy(transform.gameObject);
        }
    }
}
