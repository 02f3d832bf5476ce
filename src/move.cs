/*
 * Runs a vehicle shop scene: left and right presses slide this object along the points waypoints
 * and step through the vehicleLockManager's cars, whose price, stat sliders and play or buy
 * buttons Update rewrites every frame. Two counters track the place: v counts up from 0 on forward
 * presses and g counts down from 4 on backward presses, while i is the start waypoint of the
 * segment being travelled. Ownership is read from PlayerPrefs at Start; buyVehicle writes a
 * purchase there and reloads the scene so that read runs again, and playGame passes index on
 * through a static before loading levelName.
 */
using UnityEngine;

public class move : MonoBehaviour {
    /// <summary>
    /// Segment i runs from points[i] to points[i + 1]; i reaches 3 while sliding, so indexes 0 to 4
    /// are read.
    /// </summary>
    public Transform[] points;
    /// <summary>
    /// Time the current slide began; Update measures the distance travelled from it.
    /// </summary>
    private float startTime;
    /// <summary>
    /// Public, but Update recomputes it every frame while a slide runs.
    /// </summary>
    public float journeyLength;
    /// <summary>
    /// Neither press clears the other direction's flag, so both can be set; Update's backward block
    /// runs second and its position wins.
    /// </summary>
    private bool movingForward;
    /// <summary>
    /// Stays false until the first one-second trrue Invoke fires.
    /// </summary>
    private bool firstSlideDone;
    private bool movingBackward;
    /// <summary>
    /// Set to -1 after stepping back past the first car, so the next forward press raises it to 0.
    /// </summary>
    public int i;
    /// <summary>
    /// Goes from 0 up to 5 on forward presses; moveBckword resets it to 0 only when g reaches -1.
    /// </summary>
    public int v;
    public GameObject leftkey;
    public GameObject rightkey;
    /// <summary>
    /// Kept in 0 to 4 and moved by every press, separately from v and g; buyVehicle uses it on the
    /// out-of-cash path.
    /// </summary>
    public int buygdi;
    public AudioSource shopSound;

    /// <summary>
    /// Clamped to 0 to 4 in Update and copied from v or g while a slide runs; playGame sends it on
    /// and buyVehicle unlocks the car at it.
    /// </summary>
    public int index;
    public vehicleLockManager mvehiclelockmanager;
    /// <summary>
    /// Distance moved per second along a segment.
    /// </summary>
    public float speed = 1.0F;
    /// <summary>
    /// Starts at 4 and counts down to -1 on backward presses; moveForward resets it to 4 when v
    /// reaches 5.
    /// </summary>
    public int g = 4;
    public string levelName;

    void Awake()
    {
        shopSound.Play();
        // From the first Update on, this text is replaced by the bare amount.
        mvehiclelockmanager.plyerCash.text = "Cash Earned " + Kaizen.PLAYER_CASH;
        // Time.time and Invoke use scaled time, so a timeScale of 0 left over from a paused scene
        // would stall slides and the one-second trrue call.
        Time.timeScale = 1.0f;
        mvehiclelockmanager.outOfCash.SetActive(false);
    }

    void Start()
    {
        // The first forward press does not reset this, so its fraction is counted from scene
        // start; Vector3.Lerp clamps t to 1, so with a length of 10, speed 1 and a press at 15
        // seconds the fraction is 1.5 and the object lands straight on points[1].
        startTime = Time.time;
        // At the first car nothing lies to the left.
        leftkey.SetActive(false);
        checkforCarLock();
    }
    void Update()
    {
        if (index > 4)
        {
            index = 4;
        }
        else
            if (index < 0)
        {
            index = 0;
        }

        // Rewritten every frame, so changes from buyVehicle show at once.
        mvehiclelockmanager.plyerCash.text = string.Empty + Kaizen.PLAYER_CASH;

        // Each block copies one car's price and stats to the shared UI; the blocks for v and g run
        // in the same frame.
        if (v == 0)
        {
            mvehiclelockmanager.currentCarPrice = mvehiclelockmanager.cars[v].price;
            // Nothing in this class turns a car object off again.
            mvehiclelockmanager.cars[v].CarObject.SetActive(true);
            mvehiclelockmanager.currentCarPrice = mvehiclelockmanager.cars[v].price;
            mvehiclelockmanager.priceText.text = string.Empty + mvehiclelockmanager.currentCarPrice;
            // Each stat is divided by 100 before it goes on its slider.
            mvehiclelockmanager.speedSlider.value = (mvehiclelockmanager.cars[v].speed) / 100;
            mvehiclelockmanager.powerSlider.value = (mvehiclelockmanager.cars[v].power) / 100;
            mvehiclelockmanager.handlingSlider.value = (mvehiclelockmanager.cars[v].handeling) / 100;

            // Car 0 is marked isLocked every frame whatever PlayerPrefs holds, so at v == 0 the
            // play button always shows.
            mvehiclelockmanager.cars[v].isLocked = true;

            if (mvehiclelockmanager.cars[v].isLocked == true)
            {
                print("yes fuck");
                mvehiclelockmanager.playBTN.SetActive(true);
                mvehiclelockmanager.buyBTN.SetActive(false);
                mvehiclelockmanager.priceTextHolder.SetActive(false);
            }
            else
            {
                mvehiclelockmanager.playBTN.SetActive(false);
                mvehiclelockmanager.buyBTN.SetActive(true);
                mvehiclelockmanager.priceTextHolder.SetActive(true);
            }
        }

        if (v == 1)
        {
            mvehiclelockmanager.currentCarPrice = mvehiclelockmanager.cars[v].price;
            mvehiclelockmanager.cars[v].CarObject.SetActive(true);
            mvehiclelockmanager.currentCarPrice = mvehiclelockmanager.cars[v].price;
            mvehiclelockmanager.priceText.text = string.Empty + mvehiclelockmanager.currentCarPrice;
            mvehiclelockmanager.speedSlider.value = (mvehiclelockmanager.cars[v].speed) / 100;
            mvehiclelockmanager.powerSlider.value = (mvehiclelockmanager.cars[v].power) / 100;
            mvehiclelockmanager.handlingSlider.value = (mvehiclelockmanager.cars[v].handeling) / 100;


            if (mvehiclelockmanager.cars[v].isLocked == true)
            {
                mvehiclelockmanager.playBTN.SetActive(true);
                mvehiclelockmanager.buyBTN.SetActive(false);
                mvehiclelockmanager.priceTextHolder.SetActive(false);
            }
            else
            {
                mvehiclelockmanager.playBTN.SetActive(false);
                mvehiclelockmanager.buyBTN.SetActive(true);
                mvehiclelockmanager.priceTextHolder.SetActive(true);
            }
        }

        if (v == 2)
        {
            mvehiclelockmanager.currentCarPrice = mvehiclelockmanager.cars[v].price;
            mvehiclelockmanager.cars[v].CarObject.SetActive(true);
            mvehiclelockmanager.currentCarPrice = mvehiclelockmanager.cars[v].price;
            mvehiclelockmanager.priceText.text = string.Empty + mvehiclelockmanager.currentCarPrice;
            mvehiclelockmanager.speedSlider.value = (mvehiclelockmanager.cars[v].speed) / 100;
            mvehiclelockmanager.powerSlider.value = (mvehiclelockmanager.cars[v].power) / 100;
            mvehiclelockmanager.handlingSlider.value = (mvehiclelockmanager.cars[v].handeling) / 100;


            if (mvehiclelockmanager.cars[v].isLocked == true)
            {
                mvehiclelockmanager.playBTN.SetActive(true);
                mvehiclelockmanager.buyBTN.SetActive(false);
                mvehiclelockmanager.priceTextHolder.SetActive(false);
            }
            else
            {
                mvehiclelockmanager.playBTN.SetActive(false);
                mvehiclelockmanager.buyBTN.SetActive(true);
                mvehiclelockmanager.priceTextHolder.SetActive(true);
            }
        }

        if (v == 3)
        {
            mvehiclelockmanager.currentCarPrice = mvehiclelockmanager.cars[v].price;
            mvehiclelockmanager.cars[v].CarObject.SetActive(true);
            mvehiclelockmanager.currentCarPrice = mvehiclelockmanager.cars[v].price;
            mvehiclelockmanager.priceText.text = string.Empty + mvehiclelockmanager.currentCarPrice;
            mvehiclelockmanager.speedSlider.value = (mvehiclelockmanager.cars[v].speed) / 100;
            mvehiclelockmanager.powerSlider.value = (mvehiclelockmanager.cars[v].power) / 100;
            mvehiclelockmanager.handlingSlider.value = (mvehiclelockmanager.cars[v].handeling) / 100;


            if (mvehiclelockmanager.cars[v].isLocked == true)
            {
                mvehiclelockmanager.playBTN.SetActive(true);
                mvehiclelockmanager.buyBTN.SetActive(false);
                mvehiclelockmanager.priceTextHolder.SetActive(false);
            }
            else
            {
                mvehiclelockmanager.playBTN.SetActive(false);
                mvehiclelockmanager.buyBTN.SetActive(true);
                mvehiclelockmanager.priceTextHolder.SetActive(true);
            }
        }


        if (v == 4)
        {
            mvehiclelockmanager.currentCarPrice = mvehiclelockmanager.cars[v].price;
            mvehiclelockmanager.cars[v].CarObject.SetActive(true);
            mvehiclelockmanager.currentCarPrice = mvehiclelockmanager.cars[v].price;
            mvehiclelockmanager.priceText.text = string.Empty + mvehiclelockmanager.currentCarPrice;
            mvehiclelockmanager.speedSlider.value = (mvehiclelockmanager.cars[v].speed) / 100;
            mvehiclelockmanager.powerSlider.value = (mvehiclelockmanager.cars[v].power) / 100;
            mvehiclelockmanager.handlingSlider.value = (mvehiclelockmanager.cars[v].handeling) / 100;


            if (mvehiclelockmanager.cars[v].isLocked == true)
            {
                mvehiclelockmanager.playBTN.SetActive(true);
                mvehiclelockmanager.buyBTN.SetActive(false);
                mvehiclelockmanager.priceTextHolder.SetActive(false);
            }
            else
            {
                mvehiclelockmanager.playBTN.SetActive(false);
                mvehiclelockmanager.buyBTN.SetActive(true);
                mvehiclelockmanager.priceTextHolder.SetActive(true);
            }
        }



        // The g blocks run after the v blocks, so after two forward presses and one back press (v
        // = 2, g = 3) the UI shows car 3; there is no g == 4 block, so at start only the v block
        // drives it.
        if (g == 0)
        {
            mvehiclelockmanager.currentCarPrice = mvehiclelockmanager.cars[g].price;
            mvehiclelockmanager.cars[g].CarObject.SetActive(true);
            mvehiclelockmanager.currentCarPrice = mvehiclelockmanager.cars[g].price;
            mvehiclelockmanager.priceText.text = string.Empty + mvehiclelockmanager.currentCarPrice;
            mvehiclelockmanager.speedSlider.value = (mvehiclelockmanager.cars[g].speed) / 100;
            mvehiclelockmanager.powerSlider.value = (mvehiclelockmanager.cars[g].power) / 100;
            mvehiclelockmanager.handlingSlider.value = (mvehiclelockmanager.cars[g].handeling) / 100;


            if (mvehiclelockmanager.cars[g].isLocked == true)
            {
                mvehiclelockmanager.playBTN.SetActive(true);
                mvehiclelockmanager.buyBTN.SetActive(false);
                mvehiclelockmanager.priceTextHolder.SetActive(false);
            }
            else
            {
                mvehiclelockmanager.playBTN.SetActive(false);
                mvehiclelockmanager.buyBTN.SetActive(true);
                mvehiclelockmanager.priceTextHolder.SetActive(true);
            }
        }

        if (g == 1)
        {
            mvehiclelockmanager.currentCarPrice = mvehiclelockmanager.cars[g].price;
            mvehiclelockmanager.cars[g].CarObject.SetActive(true);
            mvehiclelockmanager.currentCarPrice = mvehiclelockmanager.cars[g].price;
            mvehiclelockmanager.priceText.text = string.Empty + mvehiclelockmanager.currentCarPrice;
            mvehiclelockmanager.speedSlider.value = (mvehiclelockmanager.cars[g].speed) / 100;
            mvehiclelockmanager.powerSlider.value = (mvehiclelockmanager.cars[g].power) / 100;
            mvehiclelockmanager.handlingSlider.value = (mvehiclelockmanager.cars[g].handeling) / 100;


            if (mvehiclelockmanager.cars[g].isLocked == true)
            {
                mvehiclelockmanager.playBTN.SetActive(true);
                mvehiclelockmanager.buyBTN.SetActive(false);
                mvehiclelockmanager.priceTextHolder.SetActive(false);
            }
            else
            {
                mvehiclelockmanager.playBTN.SetActive(false);
                mvehiclelockmanager.buyBTN.SetActive(true);
                mvehiclelockmanager.priceTextHolder.SetActive(true);
            }
        }

        if (g == 2)
        {
            mvehiclelockmanager.currentCarPrice = mvehiclelockmanager.cars[g].price;
            mvehiclelockmanager.cars[g].CarObject.SetActive(true);
            mvehiclelockmanager.currentCarPrice = mvehiclelockmanager.cars[g].price;
            mvehiclelockmanager.priceText.text = string.Empty + mvehiclelockmanager.currentCarPrice;
            mvehiclelockmanager.speedSlider.value = (mvehiclelockmanager.cars[g].speed) / 100;
            mvehiclelockmanager.powerSlider.value = (mvehiclelockmanager.cars[g].power) / 100;
            mvehiclelockmanager.handlingSlider.value = (mvehiclelockmanager.cars[g].handeling) / 100;


            if (mvehiclelockmanager.cars[g].isLocked == true)
            {
                mvehiclelockmanager.playBTN.SetActive(true);
                mvehiclelockmanager.buyBTN.SetActive(false);
                mvehiclelockmanager.priceTextHolder.SetActive(false);
            }
            else
            {
                mvehiclelockmanager.playBTN.SetActive(false);
                mvehiclelockmanager.buyBTN.SetActive(true);
                mvehiclelockmanager.priceTextHolder.SetActive(true);
            }
        }

        if (g == 3)
        {
            mvehiclelockmanager.currentCarPrice = mvehiclelockmanager.cars[g].price;
            mvehiclelockmanager.cars[g].CarObject.SetActive(true);
            mvehiclelockmanager.currentCarPrice = mvehiclelockmanager.cars[g].price;
            mvehiclelockmanager.priceText.text = string.Empty + mvehiclelockmanager.currentCarPrice;
            mvehiclelockmanager.speedSlider.value = (mvehiclelockmanager.cars[g].speed) / 100;
            mvehiclelockmanager.powerSlider.value = (mvehiclelockmanager.cars[g].power) / 100;
            mvehiclelockmanager.handlingSlider.value = (mvehiclelockmanager.cars[g].handeling) / 100;


            if (mvehiclelockmanager.cars[g].isLocked == true)
            {
                mvehiclelockmanager.playBTN.SetActive(true);
                mvehiclelockmanager.buyBTN.SetActive(false);
                mvehiclelockmanager.priceTextHolder.SetActive(false);
            }
            else
            {
                mvehiclelockmanager.playBTN.SetActive(false);
                mvehiclelockmanager.buyBTN.SetActive(true);
                mvehiclelockmanager.priceTextHolder.SetActive(true);
            }
        }


        if (movingForward == true)

        {

            // points[i + 1] must exist, so the array needs at least i + 2 entries while movingForward
            // is set.
            journeyLength = Vector3.Distance(points[i].position, points[i + 1].position);

            // With speed 2 and 3 seconds elapsed, 6 units are covered; over a 12-unit segment the
            // fraction is 0.5, halfway.
            float distCovered = (Time.time - startTime) * speed;

            float fractionOfJourney = distCovered / journeyLength;

            // Lerp takes the fraction of the journey, so the object moves speed units a second
            // and stops at points[i + 1].
            transform.position = Vector3.Lerp(points[i].position, points[i + 1].position, fractionOfJourney);
            // Feeds the clamp at the top of the next Update, so index follows v while sliding
            // forward.
            index = v;
        }


        if (movingBackward == true)

        {
            // Same segment as going forward, run from points[i + 1] back to points[i].
            journeyLength = Vector3.Distance(points[i + 1].position, points[i].position);

            float distCovered = (Time.time - startTime) * speed;

            float fractionOfJourney = distCovered / journeyLength;

            transform.position = Vector3.Lerp(points[i + 1].position, points[i].position, fractionOfJourney);
            // Index follows g while sliding back.
            index = g;
        }

    }


    public void moveForward()
    {
        // Caps buygdi at 4, the last car's index.
        if ((buygdi) < 4)
        {
            buygdi += 1;
        }


        // Incremented before the check, so the fifth press from the start gives v == 5 and no
        // slide.
        v += 1;

        if (v <= 4)
        {
            movingForward = true;
            // firstSlideDone only becomes true after the first one-second Invoke has fired, so the
            // first press slides from the current i without restarting the timer.
            if (firstSlideDone == true)
            {

                startTime = Time.time;
                i = i + 1;

            }
            // Presses within the first second do not advance i either, because firstSlideDone is
            // still false.
            Invoke("trrue", 1);
        }

        // Past the last car: setting i and g to 4 lines up the next back press to make both 3 and
        // slide from points[4] to points[3]; clearing movingForward stops Update moving the object
        // and index keeps its last value.
        if (v == 5)
        {
            print(v);
            i = 4;
            g = 4;
            leftkey.SetActive(true);
            rightkey.SetActive(false);
            movingForward = false;
        }

    }


    public void moveBckword()
    {
        // Keeps buygdi from going below 0.
        if (buygdi > 0)
        {
            buygdi -= 1;
        }

        g -= 1;
        print(g);

        // Stepping back from g = 4 gives 3, the first slide back.
        if (g >= 0)
        {
            movingBackward = true;
            if (firstSlideDone == true)
            {
                startTime = Time.time;
                i = i - 1;

            }
            Invoke("trrue", 1);
        }


        // Mirror of the v == 5 case at the first car: i = -1 and v = 0 make the next forward press
        // give i = 0 and v = 1.
        if (g == -1)
        {
            print(v);
            i = -1;
            v = 0;
            rightkey.SetActive(true);
            leftkey.SetActive(false);

            movingBackward = false;

        }

    }

    void checkforCarLock()
    {

        // The loop variable hides the field i, so the slide segment is untouched.
        for (int i = 0; i < mvehiclelockmanager.cars.Length;i++ ){

            // PlayerPrefs.GetInt returns 0 for a missing key, so cars never bought get isLocked
            // false and show the buy button in Update.
            if (PlayerPrefs.GetInt(mvehiclelockmanager.cars[i].Name) == 1) {
                mvehiclelockmanager.cars[i].isLocked = true;
            } else {
                mvehiclelockmanager.cars[i].isLocked =  false;
            }
        }
    }

    /// <summary>
    /// Reached only through Invoke by name, so renaming this method silently stops the flag being
    /// set.
    /// </summary>
    void trrue()
    {
        firstSlideDone = true;
    }

    public void playGame()
    {
        print("Index = " + index);
        // A static, so the chosen index outlives the scene change.
        TruckSwitchManager.SELECTED_TRUCK = index;
        Application.LoadLevel(levelName);
        shopSound.Stop();
    }




    /// <summary>
    /// The price used is currentCarPrice as Update last wrote it, the car shown on screen.
    /// </summary>
    public void buyVehicle()
    {

        // Both branches can run on one press if movingForward and movingBackward are both set.
        if (movingForward == true)
        {
            print("index for buy " + index);
            // With cash 500 and price 300, 200 is saved; with cash 200 the out-of-cash panel
            // shows; equal cash buys and leaves 0.
            if (Kaizen.PLAYER_CASH < mvehiclelockmanager.currentCarPrice)
            {
                mvehiclelockmanager.ShowOutOfCash();
                // Uses the buygdi counter, not index, to pick the car.
                mvehiclelockmanager.cars[buygdi].isLocked = false;
            }
            else
            {
                Kaizen.PLAYER_CASH -= mvehiclelockmanager.currentCarPrice;
                PlayerPrefs.SetInt("PLAYER_CASH", Kaizen.PLAYER_CASH);
                // The key is the car's Name, the one checkforCarLock reads after the reload.
                PlayerPrefs.SetInt(mvehiclelockmanager.cars[index].Name, 1);
                print("Unlocked");
                // Reloading reruns Awake and Start, so ownership is read again and the slide state
                // starts over.
                Application.LoadLevel(Application.loadedLevel);

            }
        }

        // Past the last vehicle (v == 5) neither flag is set, and the vehicle shown is the last one.
        if (movingBackward == true || v == 5)
        {
            if (Kaizen.PLAYER_CASH < mvehiclelockmanager.currentCarPrice)
            {
                mvehiclelockmanager.ShowOutOfCash();
                // As above, buygdi picks which car is changed when cash is short.
                mvehiclelockmanager.cars[buygdi].isLocked = false;
            }
            else
            {
                Kaizen.PLAYER_CASH -= mvehiclelockmanager.currentCarPrice;
                PlayerPrefs.SetInt("PLAYER_CASH", Kaizen.PLAYER_CASH);
                // Saves under cars[index], which on this path follows g once a backward slide has
                // run.
                PlayerPrefs.SetInt(mvehiclelockmanager.cars[index].Name, 1);
                Application.LoadLevel(Application.loadedLevel);

            }

        }
    }

}
