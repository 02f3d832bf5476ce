// Stand-in for Kaizen, the studio's ad wrapper (an ad service, not rebuilt here): each ad request is
// only logged. It also holds the player's cash, which the game's scripts read and write.
using UnityEngine;

public class Kaizen : MonoBehaviour
{
    public static Kaizen Ads;
    public static int PLAYER_CASH;
    public string UnityID;

    void Awake()
    {
        Ads = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowGamePauseAd()
    {
        Debug.Log("Ad requested: game pause");
    }

    public void ShowLevelFailedAd()
    {
        Debug.Log("Ad requested: level failed");
    }

    public void ShowLevelCompleteAd()
    {
        Debug.Log("Ad requested: level complete");
    }

    public void ShowBackToMainAd()
    {
        Debug.Log("Ad requested: back to main");
    }

    public void ShowRewardBasedVideo()
    {
        Debug.Log("Ad requested: reward based video");
    }
}
