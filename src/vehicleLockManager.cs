using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The vehicle selection screen, with the cash display, the out-of-cash panel and ad-based rewards.
/// </summary>
public class vehicleLockManager : MonoBehaviour {

    [Header ("Text Fields")]
    public Text plyerCash;          // Current money in pocket
    public Text priceText;          // Price of selected vehicle
    [Header("Button Fields")]
    public GameObject buyBTN;       // Buy button when vehicle lock
    public GameObject playBTN;      // Play launches the game with slected vehicle 
    public GameObject priceTextHolder;
    public GameObject outOfCash;
    public GameObject truckHolder;
    [Header("Slilder from Description")]
    public Slider speedSlider;      // Showing speed stats
    public Slider powerSlider;      //showing power stats
    public Slider handlingSlider;   // showing Handling of the vehicle stats
    public Vehicle[] cars;          // vehicles
    public string levelName;        // level to be loaded when play button pressed
    int index;                      // index of Current Vehicle
    public int currentCarPrice;     // price of current Vehicle

    void Awake()
    {
        // Time.timeScale may still be 0 when arriving from a paused or finished level.
        Time.timeScale = 1;
        // The cash text is set only once here, so a later change to Kaizen.PLAYER_CASH does not
        // update it.
        plyerCash.text = string.Empty+ Kaizen.PLAYER_CASH;
        outOfCash.SetActive(false);
        checkforCarLock();
    }

    void Start () {
	}

    
    void checkforCarLock()
    {
        
    }
    public void buyVehicle()
    {
       
    }
    #region button methods


    public void moveLeft()
    {
       
       
    }
    public void moveRight()
    {
        
        
    }
    public void showRewaredVideo()
    {
        if (Kaizen.Ads)
        {
            Kaizen.Ads.ShowRewardBasedVideo();
        }
    }
    /// <summary>
    /// truckHolder and outOfCash are shown one at a time; this method and backToSelection swap
    /// them.
    /// </summary>
    public void ShowOutOfCash()
    {
        truckHolder.SetActive(false);
        outOfCash.SetActive(true);
    }
    public void backToSelection()
    {
        truckHolder.SetActive(true);
        outOfCash.SetActive(false);
    }
    public void backToMain()
    {
        // Loads by scene name, so it does not depend on build order.
        Application.LoadLevel("startMenu");
    }
    #endregion
}
