/*
 * Runs one level's flow. On Awake it hides every menu, resets time and shows the objective chosen
 * by PlayerPositionManager.currentLevel; on Start it lets the countdown run and starts the
 * background music. The button handlers pause and resume by setting Time.timeScale and the static
 * TimeManager.isTimerPaused together, and show ads when Kaizen.Ads is present. On completion it
 * adds the level's cash reward to Kaizen.PLAYER_CASH, saves it, and writes the PlayerPrefs flag
 * that unlocks the next level. nextLevel then moves currentLevel forward and loads the "loading"
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Indexed by PlayerPositionManager.currentLevel in objectiveSetter, which reads only entries 0
    /// through 9.
    /// </summary>
    public string[] Levelobjectives;
    public AudioSource mAudioSource;
    public AudioClip bgMusic, levelCompleteSound;
    public GameObject arrow;
    public TimeManager mTimeManager;
    public PlayerPositionManager mPlayerPosManager;
    public Text cashEarn;

    /// <summary>
    /// Awake hides all of these panels; each handler below shows one of them and freezes time.
    /// </summary>
    public GameObject pauseMenu, levelFailedMenu, levelCompleteMenu, timesUp, objectiveMenu;
    public Text objText;
    /// <summary>
    /// Read every frame in Update to set music.volume.
    /// </summary>
    public Slider volime;
    public AudioSource music;
    private void Awake()
    {
        // Time.timeScale persists across scene loads, so a level entered after a menu that set it
        // to 0 would otherwise start frozen.
        Time.timeScale = 1;
        pauseMenu.SetActive(false);
        levelFailedMenu.SetActive(false);
        levelCompleteMenu.SetActive(false);
        objectiveMenu.SetActive(false);
        timesUp.SetActive(false);
        // Runs in Awake so objText already holds the objective before the objective panel can be
        // opened.
        objectiveSetter(PlayerPositionManager.currentLevel);
    }
    void Start()
    {
        Time.timeScale = 1;
       // The static flag survives scene loads and starts true in TimeManager, so clearing it here
       // is what lets the countdown run.
       TimeManager.isTimerPaused = false;
        mAudioSource.clip = bgMusic;
        mAudioSource.Play();
    }
    private void Update()
    {
        music.volume = volime.value;
    }
    #region Button Methods
    /// <summary>
    /// Stops both game time and the level countdown while the panel is open; hideObjective undoes
    /// both.
    /// </summary>
    public void showObjectives()
    {
        Time.timeScale = 0;
        objectiveMenu.SetActive(true);
        TimeManager.isTimerPaused = true;
    }
    /// <summary>
    /// Each of the three steering handlers sets both RCC_Settings flags, so only one input mode is
    /// on at a time. With both flags false the on-screen arrows are used, which is why only this
    /// handler shows the arrow object.
    /// </summary>
    public void ShowArrows()
    {
        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        arrow.SetActive(true);
    }
    public void showstaring()
    {
        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering = true;
        arrow.SetActive(false);
    }
    public void showtitle()
    {
        RCC_Settings.instance.useAccelerometerForSteering = true;
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        arrow.SetActive(false);
    }
    /// <summary>
    /// hideObjective also sets timeScale to 1 and additionally resumes the countdown.
    /// </summary>
    public void readForGame()
    {
        Time.timeScale = 1;
        hideObjective();

    }
    public void hideObjective()
    {
        objectiveMenu.SetActive(false);
        Time.timeScale = 1;
        TimeManager.isTimerPaused = false;
    }
    /// <summary>
    /// Pausing pairs timeScale 0 with isTimerPaused true; resumeGame reverses both.
    /// </summary>
    public void pauseGame()
    {
        pauseMenu.SetActive(true);
       Time.timeScale = 0;
        TimeManager.isTimerPaused = true;
        if (Kaizen.Ads)
        {
            Kaizen.Ads.ShowGamePauseAd();    // Show Game pause ads When user Hit pause
        }
    }
    public void resumeGame()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1;
        TimeManager.isTimerPaused = false;
    }
    /// <summary>
    /// currentLevel is left unchanged, so the loading scene is entered with the same level index.
    /// </summary>
    public void restartGame()
    {
        Application.LoadLevel("loading");
    }
    /// <summary>
    /// Called from TimeManager.Update when the countdown reaches zero. Setting isTimerPaused stops
    /// that Update from calling here again on later frames.
    /// </summary>
    public void timesUpNow()
    {
        timesUp.SetActive(true);
        TimeManager.isTimerPaused = true;
        Time.timeScale = 0;
        if (Kaizen.Ads)
        {
            Kaizen.Ads.ShowLevelFailedAd(); // Show Level Failed Ad When User Failed Level
        }
    }
    public void levelFailed()
    {
        levelFailedMenu.SetActive(true);
        TimeManager.isTimerPaused = true;
        Time.timeScale = 0;
        if (Kaizen.Ads)
        {
            Kaizen.Ads.ShowLevelFailedAd();  // Show Level Failed Ad When User Failed Level
        }
    }
    /// <summary>
    /// The cash and unlock steps read currentLevel before anything changes it; time is frozen only
    /// afterwards.
    /// </summary>
    public void levelComplete()
    {
        levelCompleteMenu.SetActive(true);
        cashEarned(PlayerPositionManager.currentLevel);
        unlockLevels(PlayerPositionManager.currentLevel);
        Time.timeScale = 0;
        TimeManager.isTimerPaused = true;
        if (Kaizen.Ads)
        {
            Kaizen.Ads.ShowLevelCompleteAd();    // Show Level Complete Ad when User Complete Level
        }
    }
    public void playLevelCompleteSounds()
    {
        mAudioSource.clip = levelCompleteSound;
        mAudioSource.Play();
    }
    #endregion

    #region bools for level unlock
    /// <summary>
    /// Numbers 0 through 9 copy the matching objective into objText; any other number leaves the
    /// text as it is.
    /// </summary>
    void objectiveSetter(int number)
    {
        switch (number)
        {
            case 0:
                objText.text = Levelobjectives[0];
                break;
            case 1:
                objText.text = Levelobjectives[1];
                break;
            case 2:
                objText.text = Levelobjectives[2];
                break;
            case 3:
                objText.text = Levelobjectives[3];
                break;
            case 4:
                objText.text = Levelobjectives[4];
                break;
            case 5:
                objText.text = Levelobjectives[5];
                break;
            case 6:
                objText.text = Levelobjectives[6];
                break;
            case 7:
                objText.text = Levelobjectives[7];
                break;
            case 8:
                objText.text = Levelobjectives[8];
                break;
            case 9:
                objText.text = Levelobjectives[9];
                break;

        }
    }
    /// <summary>
    /// Level index n sets the flag for the following level, e.g. 0 sets "levelTwo" and 8 sets
    /// "levelTen"; 9 or any other number writes nothing. Setting a flag already at 1 leaves it at
    /// 1, so the second call from nextLevel changes nothing. These keys are the ones
    /// LevelLockManager reads.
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
    }
    /// <summary>
    /// Each case adds the level's reward to Kaizen.PLAYER_CASH, saves it, and shows the new total.
    /// For example, with 1000 cash, completing index 2 adds 1000 and shows "Cash Earned 2000".
    /// Cases 7 to 9 use the "Total Cash" prefix instead, and numbers outside 0 to 9 change nothing.
    /// </summary>
    void cashEarned(int number)
    {
        switch (number)
        {
            case 0:
                cashEarn.text = "Cash Earned " + (Kaizen.PLAYER_CASH = Kaizen.PLAYER_CASH + 500);
                PlayerPrefs.SetInt("PLAYER_CASH", Kaizen.PLAYER_CASH);
                break;
            case 1:

                cashEarn.text = "Cash Earned " + (Kaizen.PLAYER_CASH = Kaizen.PLAYER_CASH + 700);
                PlayerPrefs.SetInt("PLAYER_CASH", Kaizen.PLAYER_CASH);
                break;
            case 2:

                cashEarn.text = "Cash Earned " + (Kaizen.PLAYER_CASH = Kaizen.PLAYER_CASH + 1000);
                PlayerPrefs.SetInt("PLAYER_CASH", Kaizen.PLAYER_CASH);
                break;
            case 3:

                cashEarn.text = "Cash Earned " + (Kaizen.PLAYER_CASH = Kaizen.PLAYER_CASH + 1200);
                PlayerPrefs.SetInt("PLAYER_CASH", Kaizen.PLAYER_CASH);
                break;
            case 4:

                cashEarn.text = "Cash Earned " + (Kaizen.PLAYER_CASH = Kaizen.PLAYER_CASH + 1500);
                PlayerPrefs.SetInt("PLAYER_CASH", Kaizen.PLAYER_CASH);
                break;
            case 5:
                cashEarn.text = "Cash Earned " + (Kaizen.PLAYER_CASH = Kaizen.PLAYER_CASH + 1700);
                PlayerPrefs.SetInt("PLAYER_CASH", Kaizen.PLAYER_CASH);
                break;
            case 6:
                cashEarn.text = "Cash Earned " + (Kaizen.PLAYER_CASH = Kaizen.PLAYER_CASH + 2000);
                PlayerPrefs.SetInt("PLAYER_CASH", Kaizen.PLAYER_CASH);
                break;
            case 7:
                cashEarn.text = "Total Cash" + (Kaizen.PLAYER_CASH = Kaizen.PLAYER_CASH + 2200);
                PlayerPrefs.SetInt("PLAYER_CASH", Kaizen.PLAYER_CASH);
                break;
            case 8:
                cashEarn.text = "Total Cash" + (Kaizen.PLAYER_CASH = Kaizen.PLAYER_CASH + 2500);
                PlayerPrefs.SetInt("PLAYER_CASH", Kaizen.PLAYER_CASH);
                break;
            case 9:
                cashEarn.text = "Total Cash" + (Kaizen.PLAYER_CASH = Kaizen.PLAYER_CASH + 3000);
                PlayerPrefs.SetInt("PLAYER_CASH", Kaizen.PLAYER_CASH);
                break;
        }
    }
    /// <summary>
    /// The unlock must run before the increment so that the flag matches the level just completed.
    /// The increment then makes the loading scene start the following level.
    /// </summary>
    public void nextLevel()
    {
        
        mTimeManager.setPlayerCash();   // Set Players Cash When Level is Completed
        levelCompleteMenu.SetActive(false);
        Time.timeScale = 1;
        unlockLevels(PlayerPositionManager.currentLevel);   // Unlock Selected Level When Level Completed
        PlayerPositionManager.currentLevel++;   // increase current Level 
        Application.LoadLevel("loading");    // Load Loding for next Level
    }
    public void backToMain()
    {
        // Loads by build index 1 rather than by scene name.
        Application.LoadLevel(1);
        if (Kaizen.Ads)
        {
            Kaizen.Ads.ShowBackToMainAd();  // Show Level back to main menu ads 
        }
    }
    #endregion
}
