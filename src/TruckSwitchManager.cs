/*
 * Sets up the player's vehicle in a level. Start passes the static SELECTED_TRUCK, which is set
 * from outside this class, to switchManager. That call activates the matching truck object and
 * destroys the other four, and the camera object is turned on only after that.
 */
using UnityEngine;

public class TruckSwitchManager : MonoBehaviour {
    public GameObject CarCam;
    public GameObject p1, p2, p3, p4, p5;
    /// <summary>
    /// Sent to store slected car from Selection Scene
    /// </summary>
    public static int SELECTED_TRUCK=0;
    void Awake()
    {
    }
    void Start()
    {
        // Values 0 to 4 select p1 to p5; any other value activates and destroys nothing, though
        // the camera is still enabled.
        switchManager(SELECTED_TRUCK);
        CarCam.SetActive(true);
    }

    #region button methods

      public void switchManager(int truckNumber)
    {
        switch (truckNumber)
        {
            case 0:
                nowInP1();
                break;
            case 1:
                nowInP2();
                break;
            case 2:
                nowInP3();
                break;
            case 3:
                nowInP4();
                break;
            case 4:
                nowInP5();
                break;
          
           
        }
    }
    #endregion
    #region Car Selection 
    /// <summary>
    /// Each of the five selection methods activates one truck and calls Destroy on the remaining
    /// four, so only the chosen vehicle stays in the scene.
    /// </summary>
    void nowInP1()
    {
        p1.SetActive(true);
        Destroy(p2 );
        Destroy(p3 );
        Destroy(p4 );
        Destroy(p5);
    }
    void nowInP2()
    {
        p2.SetActive(true);
        Destroy(p1 );
        Destroy(p3 );
        Destroy(p4 );
       Destroy(p5 );
    }
    void nowInP3()
    {
        p3.SetActive(true);
        Destroy(p1 );
        Destroy(p2 );
        Destroy(p4 );
        Destroy(p5 );
    }
    void nowInP4()
    {
        p4.SetActive(true);
        Destroy(p1 );
        Destroy(p2 );
        Destroy(p3 );

        Destroy(p5 );
    }
    void nowInP5()
    {
        p5.SetActive(true);
        Destroy(p1 );
        Destroy(p2 );
        Destroy(p3 );
        Destroy(p4);
    }
    #endregion

    #region switch input methods
    public void useStreeingNow()
    {
    }
    public void useBTNnow()
    {
    }
    public void useTiltNow()
    {
    }
    #endregion

}
