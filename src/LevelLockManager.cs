/*
 * Level-select screen. Awake reads the nine saved unlock flags, and Start copies them into
 * levelLocks in the same order as the buttons. lockUnlock then disables each locked button and,
 * for each unlocked one, removes its second child and counts it. A fully watched rewarded ad
 * unlocks the next level in sequence from that count and reloads this scene. The scroll buttons
 * nudge a scrollbar by moveValue.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelLockManager : MonoBehaviour {

    private int levelTwo, levelThere, levelFour, levelFive, levelSix, levelSeven, levelEight, levelNine, levelTen;
    /// <summary>
    /// levelLocks[i] holds the flag for the level named i + 2 and pairs with buttons[i], so buttons
    /// needs at least nine entries.
    /// </summary>
    private int[] levelLocks = new int[9];
    public Scrollbar moveSlider;
    public GameObject[] buttons;
    public float moveValue = 0.01f;
    /// <summary>
    /// Counts nonzero flags in lockUnlock and is used as the case number for the ad-based unlock.
    /// </summary>
    private int howManyUnlockedlevels;
    void Awake() {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a level never unlocked reads as
        // locked.
        levelTwo = PlayerPrefs.GetInt("levelTwo");
        levelThere = PlayerPrefs.GetInt("levelThere");
        levelFour = PlayerPrefs.GetInt("levelFour");
        levelFive = PlayerPrefs.GetInt("levelFive");
        levelSix = PlayerPrefs.GetInt("levelSix");
        levelSeven = PlayerPrefs.GetInt("levelSeven");
        levelEight = PlayerPrefs.GetInt("levelEight");
        levelNine = PlayerPrefs.GetInt("levelNine");
        levelTen = PlayerPrefs.GetInt("levelTen");
    }
    void Start()
    {
        levelLocks[0] = levelTwo;
        levelLocks[1] = levelThere;
        levelLocks[2] = levelFour;
        levelLocks[3] = levelFive;
        levelLocks[4] = levelSix;
        levelLocks[5] = levelSeven;
        levelLocks[6] = levelEight;
        levelLocks[7] = levelNine;
        levelLocks[8] = levelTen;
        lockUnlock();
        // Initializes Unity Ads only when Kaizen.Ads is present and the SDK is not yet
        // initialized, so returning to this scene does not initialize it again.
        if (Kaizen.Ads && !UnityEngine.Advertisements.Advertisement.isInitialized)
        {
            UnityEngine.Advertisements.Advertisement.Initialize(Kaizen.Ads.UnityID);// Initilizing Unity Ads
        }

    }
    void lockUnlock()
    {
        for (int i = 0; i < levelLocks.Length; i++)
        {
            int num = levelLocks[i];
            if (num==0)
            {
                Debug.Log("value of num is now  " + num);
               buttons[i].transform.GetComponent<Button>().interactable = false;
            }
            else
            {
                // An unlocked button keeps its interactable state but loses its child at index 1.
                Destroy(buttons[i].transform.GetChild(1).gameObject);
                howManyUnlockedlevels++;
            }
        }
    }

    #region button methods
    public void startLevel(int levelNumber)
    {
        PlayerPositionManager.currentLevel = levelNumber;
        
        Application.LoadLevel("loading");
    }
    public void backToMain()
    {
        Application.LoadLevel("startMenu");
    }
    public void backToShop()
    {
        // Loads the scene one build index before the current one.
        Application.LoadLevel(Application.loadedLevel-1);
        Kaizen.Ads.ShowBackToMainAd();
    }
    /// <summary>
    /// Uses the same key mapping as GameManager.unlockLevels.
    /// </summary>
    void unlockLevels(int number)
    {
        switch (number)
        {
            case 0:
                PlayerPrefs.SetInt("levelTwo", 1);

                break;
            case 1:
                PlayerPrefs.SetInt("levelThere", 1);

                break;
            case 2:
                PlayerPrefs.SetInt("levelFour", 1);

                break;
            case 3:
                PlayerPrefs.SetInt("levelFive", 1);

                break;
            case 4:
                PlayerPrefs.SetInt("levelSix", 1);

                break;
            case 5:
                PlayerPrefs.SetInt("levelSeven", 1);

                break;
            case 6:
                PlayerPrefs.SetInt("levelEight", 1);

                break;
            case 7:
                PlayerPrefs.SetInt("levelNine", 1);

                break;
            case 8:
                PlayerPrefs.SetInt("levelTen", 1);

                break;
        }
        // Reloading the current scene reruns Awake and Start, so the new flag is read and the
        // buttons are rebuilt.
        Application.LoadLevel(Application.loadedLevel);
    }
    public void ShowRewardedVideo()
    {
        if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
        {
            var options = new UnityEngine.Advertisements.ShowOptions { resultCallback = HandleShowResult };
            UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);    // Unlock next level by showing Ad
        }
    }

    /// <summary>
    /// Only Finished grants an unlock. For example, with "levelTwo" and "levelThere" set, the count
    /// is 2, so case 2 sets "levelFour". With all nine set, the count is 9, no case matches, and
    /// the scene simply reloads.
    /// </summary>
    private void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        Debug.Log("Reward");
        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                unlockLevels(howManyUnlockedlevels);
                break;
            case UnityEngine.Advertisements.ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case UnityEngine.Advertisements.ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    public void showRewaredVideoCoins()
    {
        if (Kaizen.Ads)
        {
            Kaizen.Ads.ShowRewardBasedVideo(); // Requesting Coins reward Ad from Kaizen.Ads in GameScene
        }
    }
    /// <summary>
    /// moveLeft raises the scrollbar value and moveRight lowers it, each by moveValue (0.01 by
    /// default).
    /// </summary>
    public void moveLeft()
    {
        moveSlider.value += moveValue;
    }
    public void moveRight()
    {
        moveSlider.value -= moveValue;
    }
    #endregion
}
