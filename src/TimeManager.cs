/*
 * Level countdown. Awake picks the current level's time limit from levelTime. While the shared
 * static isTimerPaused is false, Update subtracts frame time and shows it as HH:MM:SS. At zero it
 * hands off to GameManager.timesUpNow, which pauses the timer. givingStars rates the remaining
 * time against the starting time.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour
{
    public static bool isTimerPaused=true;
    public static float maxTime=120;
    public float[] levelTime;
    public GameManager mGameManager;
    public Text timeText;
    private float totalTime;
    private void Awake()
    {
        // maxTime is static, so it is reset here on every level load; totalTime keeps the starting
        // value for givingStars.
        maxTime = levelTime[PlayerPositionManager.currentLevel];
        totalTime = maxTime;
    }
    void Start()
    {
        

    }

    #region time methods
    public void updatePlayerCash(int cashEarnd)  // Accessed when Completed Level 
    {
        Kaizen.PLAYER_CASH += cashEarnd;
        PlayerPrefs.SetInt("PLAYER_CASH", Kaizen.PLAYER_CASH);
    }
    public void setPlayerCash()
    {
    }
    void Update()
    {

        if (!isTimerPaused)
        {
            maxTime -= Time.deltaTime;
            timeText.text = timeFormater(maxTime);

            if (maxTime <= 0)
            {
                mGameManager.timesUpNow();
                // Written after timesUpNow so that it replaces the formatted time.
                timeText.text = "Time's UP";
            }

        }

    }
    /// <summary>
    /// With totalTime 120: 70 seconds left gives 3 stars, 40 left gives 2, and 15 left gives 1.
    /// </summary>
    public int givingStars()
    {
        int numberOfStars=0;

        if (maxTime > totalTime / 2)
        {
            numberOfStars = 3;
        }
        else if (maxTime <= totalTime / 2 && maxTime > 20)
        {
            numberOfStars = 2;
        }
        else
        {
            numberOfStars = 1;
        }



        return numberOfStars;
    }

    /// <summary>
    /// For example, 75.4 seconds becomes "00:01:15"; fractional seconds are dropped.
    /// </summary>
    string timeFormater(float time)
    {
        System.TimeSpan span = System.TimeSpan.FromSeconds(time);
        return string.Format("{0:D2}:{1:D2}:{2:D2}", span.Hours, span.Minutes, span.Seconds);
    }
    #endregion
}
