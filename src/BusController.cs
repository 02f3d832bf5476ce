/*
 * Runs the bus's arrival sequence at its stops across ten levels. When the bus enters a trigger
 * tagged parking, parking1 or drop, the handler picks the camera and drop objects for the current
 * level, freezes the bus, starts the Walk animation on named student objects and schedules a
 * follow-up method by name with Invoke. The two stop follow-ups release the bus, switch off the
 * active object tagged cmera and remove the students by name. The drop follow-up passes control to
 * the GameManager to finish the level. The level index comes from the static
 * PlayerPositionManager.currentLevel, and Rigidbody.isKinematic is the state that the trigger
 * handler and the follow-ups hand back and forth.
 */
using UnityEngine;

/// <summary>
/// Belongs on the object whose collider reaches the stop triggers, because Start takes the
/// Rigidbody from this same object and OnTriggerEnter fires on it.
/// </summary>
public class BusController : MonoBehaviour
{
    private bool justOnece;
    /// <summary>
    /// Only levelCompletee uses this reference, and nothing in this class looks it up, so it must
    /// be assigned in the Inspector before any drop stop completes.
    /// </summary>
    public GameManager mgamemanager;
    /// <summary>
    /// It is public, so it appears in the Inspector, but Start overwrites it with the Rigidbody
    /// found on this object, so any value set in the Inspector is not kept.
    /// </summary>
    public Rigidbody rb;

    /// <summary>
    /// Level 1.
    /// </summary>
    [Header("Level 1")]
    public GameObject[] cameraalevel1;
    /// <summary>
    /// In every level the camera array needs at least three entries: index 0 for the parking stop,
    /// 1 for parking1 and 2 for the drop. Level N's arrays are read when currentLevel is N-1, so
    /// these answer to currentLevel 0, and the drop reads DropPsslevel1 indexes 0 to 3.
    /// </summary>
    public GameObject[] DropPsslevel1;

    /// <summary>
    /// Level 2.
    /// </summary>
    [Header("Level 2")]
    public GameObject[] cameraalevel2;
    /// <summary>
    /// Read when currentLevel is 1. The layout matches level 1, including four drop entries at
    /// indexes 0 to 3.
    /// </summary>
    public GameObject[] DropPsslevel2;


    /// <summary>
    /// Level 3.
    /// </summary>
    [Header("Level 3")]
    public GameObject[] cameraalevel3;
    /// <summary>
    /// Read when currentLevel is 2. This level reads seven drop entries, indexes 0 to 6, so a
    /// shorter array throws IndexOutOfRangeException when the bus reaches the drop.
    /// </summary>
    public GameObject[] DropPsslevel3;

    /// <summary>
    /// Level 4.
    /// </summary>
    [Header("Level 4")]
    public GameObject[] cameraalevel4;
    /// <summary>
    /// Read when currentLevel is 3, with seven drop entries like level 3.
    /// </summary>
    public GameObject[] DropPsslevel4;

    /// <summary>
    /// Level 5.
    /// </summary>
    [Header("Level 5")]
    public GameObject[] cameraalevel5;
    /// <summary>
    /// Read when currentLevel is 4, with seven drop entries.
    /// </summary>
    public GameObject[] DropPsslevel5;

    /// <summary>
    /// Level 6.
    /// </summary>
    [Header("Level 6")]
    public GameObject[] cameraalevel6;
    /// <summary>
    /// Read when currentLevel is 5, with seven drop entries.
    /// </summary>
    public GameObject[] DropPsslevel6;

    /// <summary>
    /// Level 7.
    /// </summary>
    [Header("Level 7")]
    public GameObject[] cameraalevel7;
    /// <summary>
    /// Read when currentLevel is 6, with seven drop entries.
    /// </summary>
    public GameObject[] DropPsslevel7;

    /// <summary>
    /// Level 8.
    /// </summary>
    [Header("Level 8")]
    public GameObject[] cameraalevel8;
    /// <summary>
    /// Read when currentLevel is 7. Like levels 1 and 2, the drop reads only four entries, indexes
    /// 0 to 3.
    /// </summary>
    public GameObject[] DropPsslevel8;

    /// <summary>
    /// Level 9.
    /// </summary>
    [Header("Level 9")]
    public GameObject[] cameraalevel9;
    /// <summary>
    /// Read when currentLevel is 8, with four drop entries.
    /// </summary>
    public GameObject[] DropPsslevel9;

    /// <summary>
    /// Level 10.
    /// </summary>
    [Header("Level 10")]
    public GameObject[] cameraalevel10;
    /// <summary>
    /// Read when currentLevel is 9, the highest level the trigger handler checks, with seven drop
    /// entries.
    /// </summary>
    public GameObject[] DropPsslevel10;

    void Start()
    {
        // Every later use of rb, in the trigger handler and both stop follow-ups, goes through
        // this cached component. If the object has no Rigidbody, this stays null and the first
        // isKinematic assignment throws.
        rb = GetComponent<Rigidbody>();
        justOnece = false;
    }
    /// <summary>
    /// Unity calls this for each trigger the bus enters. The ten level checks are separate ifs, but
    /// currentLevel holds one value, so at most one block runs, and a value outside 0 to 9 makes
    /// the call do nothing. An object carries one tag, so at most one stop branch runs per call.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {


        // Worked case: with currentLevel 0, touching an object tagged parking switches on
        // cameraalevel1[0], freezes the bus, starts student1 and student2 walking, and calls
        // stopnimation 3.5 seconds later.
        if (PlayerPositionManager.currentLevel == 0)
        {
            // Tags are compared as exact strings, so a trigger tagged anything else falls through
            // every branch.
            if (other.tag == "parking")
            {
                print("Prked");
                // Only index 0 is switched on here. stopnimation later switches off whatever
                // active object it finds by the cmera tag, not this array entry.
                cameraalevel1[0].SetActive(true);
                // A kinematic Rigidbody is not moved by forces or gravity, so the bus holds still
                // while the passengers walk. stopnimation sets this back to false.
                rb.isKinematic = true;
                // GameObject.Find returns only an active object with exactly this name, and null
                // if there is none, in which case GetComponent throws. So student1 and student2
                // must be present and active in the scene, each with an Animator that has a Walk
                // state.
                GameObject.Find("student1").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student2").GetComponent<Animator>().Play("Walk");
                // Invoke finds the method by this string when the delay ends, so renaming
                // stopnimation without changing the string breaks the delayed call. The 3.5
                // seconds is the time the walk plays before the students are removed.
                Invoke("stopnimation", 3.5f);
                // Removing the trigger keeps the bus from running this stop again if it drives
                // back through the same spot. Destroy takes effect at the end of the current
                // frame.
                Destroy(other.gameObject);


            }
            // The second stop follows the same pattern with camera index 1 and students 3 and 4,
            // and is ended by stopnimation1 after 2.9 seconds.
            if (other.tag == "parking1")
            {
                print("Prked1");
                cameraalevel1[1].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student3").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student4").GetComponent<Animator>().Play("Walk");
                Invoke("stopnimation1", 2.9f);
                Destroy(other.gameObject);
            }
            // The final stop switches on the level's drop objects and camera index 2, starts
            // students 5 to 8 walking, and calls levelCompletee after 3 seconds. No method in this
            // class sets isKinematic back to false after this, so the bus stays frozen from here
            // on.
            if (other.tag == "drop")
            {
                print("Prked1");
                // Indexes 0 to 3 are switched on one at a time, so DropPsslevel1 must hold at
                // least four entries.
                DropPsslevel1[0].SetActive(true);
                DropPsslevel1[1].SetActive(true);
                DropPsslevel1[2].SetActive(true);
                DropPsslevel1[3].SetActive(true);
                cameraalevel1[2].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student5").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student6").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student7").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student8").GetComponent<Animator>().Play("Walk");
                // The 3-second delay gives the drop walk time to play before the GameManager takes
                // over.
                Invoke("levelCompletee", 3f);
                Destroy(other.gameObject);
            }







        }
        // Level 2 block, with the same layout, students and delays as level 1, reading
        // cameraalevel2 and DropPsslevel2.
        if (PlayerPositionManager.currentLevel == 1)
        {
            if (other.tag == "parking")
            {
                print("Prked");
                // This is the level 2 view for the first stop, and it is switched off again
                // through the cmera tag lookup in stopnimation.
                cameraalevel2[0].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student1").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student2").GetComponent<Animator>().Play("Walk");
                // This delay is the same 3.5 seconds as in level 1.
                Invoke("stopnimation", 3.5f);
                Destroy(other.gameObject);


            }
            if (other.tag == "parking1")
            {
                print("Prked1");
                cameraalevel2[1].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student3").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student4").GetComponent<Animator>().Play("Walk");
                Invoke("stopnimation1", 2.9f);
                Destroy(other.gameObject);
            }
            if (other.tag == "drop")
            {
                // The drop block for this level reads four drop entries and walks students 5 to 8,
                // as in level 1.
                print("Prked1");
                DropPsslevel2[0].SetActive(true);
                DropPsslevel2[1].SetActive(true);
                DropPsslevel2[2].SetActive(true);
                DropPsslevel2[3].SetActive(true);
                cameraalevel2[2].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student5").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student6").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student7").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student8").GetComponent<Animator>().Play("Walk");
                Invoke("levelCompletee", 3f);
                Destroy(other.gameObject);
            }







        }
        // Level 3.
        if (PlayerPositionManager.currentLevel == 2)
        {
            
            // Level 3 block. The first stop matches level 1; the second stop and the drop use
            // larger groups of students.
            if (other.tag == "parking")
            {
                print("Prked");
                cameraalevel3[0].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student1").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student2").GetComponent<Animator>().Play("Walk");
                Invoke("stopnimation", 3.5f);
                Destroy(other.gameObject);


            }
            // At this second stop, students 3 to 7 walk, the same five names that stopnimation1
            // removes. The delay is shortened to 2.3 seconds.
            if (other.tag == "parking1")
            {
                print("Prked1");
                cameraalevel3[1].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student3").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student4").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student5").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student6").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student7").GetComponent<Animator>().Play("Walk");
                Invoke("stopnimation1", 2.3f);
                Destroy(other.gameObject);
            }
            // This drop switches on seven drop objects and walks seven students, adding student51,
            // student61 and student71, names that only the longer levels use.
            if (other.tag == "drop")
            {
                print("Prked1");
                // Indexes 0 to 6 are touched here, so DropPsslevel3 needs at least seven entries.
                DropPsslevel3[0].SetActive(true);
                DropPsslevel3[1].SetActive(true);
                DropPsslevel3[2].SetActive(true);
                DropPsslevel3[3].SetActive(true);
                DropPsslevel3[4].SetActive(true);
                DropPsslevel3[5].SetActive(true);
                DropPsslevel3[6].SetActive(true);
                cameraalevel3[2].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student5").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student6").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student7").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student8").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student51").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student61").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student71").GetComponent<Animator>().Play("Walk");
                // Same 3-second hand-off to levelCompletee as the shorter levels.
                Invoke("levelCompletee", 3f);
            }







        }


        // Level 4.
        if (PlayerPositionManager.currentLevel == 3)
        {
            // Level 4 block. It mirrors level 3, except that stopnimation1 fires after 2.2 seconds
            // instead of 2.3.
            if (other.tag == "parking")
            {
                print("Prked");
                cameraalevel4[0].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student1").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student2").GetComponent<Animator>().Play("Walk");
                Invoke("stopnimation", 3.5f);
                Destroy(other.gameObject);


            }
            if (other.tag == "parking1")
            {
                print("Prked1");
                cameraalevel4[1].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student3").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student4").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student5").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student6").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student7").GetComponent<Animator>().Play("Walk");
                // This is the shortest second-stop delay in the class; level 6 uses it too.
                Invoke("stopnimation1", 2.2f);
                Destroy(other.gameObject);
            }
            // Seven drop objects and seven walking students, the same set as in level 3.
            if (other.tag == "drop")
            {
                print("Prked1");
                DropPsslevel4[0].SetActive(true);
                DropPsslevel4[1].SetActive(true);
                DropPsslevel4[2].SetActive(true);
                DropPsslevel4[3].SetActive(true);
                DropPsslevel4[4].SetActive(true);
                DropPsslevel4[5].SetActive(true);
                DropPsslevel4[6].SetActive(true);
                cameraalevel4[2].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student5").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student6").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student7").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student8").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student51").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student61").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student71").GetComponent<Animator>().Play("Walk");
                Invoke("levelCompletee", 3f);
            }







        }

        // Level 5.
        if (PlayerPositionManager.currentLevel == 4)
        {
            // Level 5 block, a copy of level 3 including the 2.3-second second-stop delay, reading
            // the level 5 arrays.
            if (other.tag == "parking")
            {
                print("Prked");
                cameraalevel5[0].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student1").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student2").GetComponent<Animator>().Play("Walk");
                Invoke("stopnimation", 3.5f);
                Destroy(other.gameObject);


            }
            if (other.tag == "parking1")
            {
                print("Prked1");
                cameraalevel5[1].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student3").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student4").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student5").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student6").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student7").GetComponent<Animator>().Play("Walk");
                Invoke("stopnimation1", 2.3f);
                Destroy(other.gameObject);
            }
            // The drop block for this level reads DropPsslevel5 indexes 0 to 6 and
            // cameraalevel5[2].
            if (other.tag == "drop")
            {
                print("Prked1");
                DropPsslevel5[0].SetActive(true);
                DropPsslevel5[1].SetActive(true);
                DropPsslevel5[2].SetActive(true);
                DropPsslevel5[3].SetActive(true);
                DropPsslevel5[4].SetActive(true);
                DropPsslevel5[5].SetActive(true);
                DropPsslevel5[6].SetActive(true);
                cameraalevel5[2].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student5").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student6").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student7").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student8").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student51").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student61").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student71").GetComponent<Animator>().Play("Walk");
                Invoke("levelCompletee", 3f);
            }







        }

        // Level 6.
        if (PlayerPositionManager.currentLevel == 5)
        {
            // Level 6 block, matching level 4 including its 2.2-second second-stop delay.
            if (other.tag == "parking")
            {
                print("Prked");
                cameraalevel6[0].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student1").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student2").GetComponent<Animator>().Play("Walk");
                Invoke("stopnimation", 3.5f);
                Destroy(other.gameObject);


            }
            if (other.tag == "parking1")
            {
                print("Prked1");
                cameraalevel6[1].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student3").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student4").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student5").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student6").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student7").GetComponent<Animator>().Play("Walk");
                Invoke("stopnimation1", 2.2f);
                Destroy(other.gameObject);
            }
            // A seven-entry drop here as well, using cameraalevel6[2] for the closing view.
            if (other.tag == "drop")
            {
                print("Prked1");
                DropPsslevel6[0].SetActive(true);
                DropPsslevel6[1].SetActive(true);
                DropPsslevel6[2].SetActive(true);
                DropPsslevel6[3].SetActive(true);
                DropPsslevel6[4].SetActive(true);
                DropPsslevel6[5].SetActive(true);
                DropPsslevel6[6].SetActive(true);
                cameraalevel6[2].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student5").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student6").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student7").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student8").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student51").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student61").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student71").GetComponent<Animator>().Play("Walk");
                Invoke("levelCompletee", 3f);
            }







        }


        // Level 7.
        if (PlayerPositionManager.currentLevel == 6)
        {
            // Level 7 block, matching level 3 with the 2.3-second delay.
            if (other.tag == "parking")
            {
                print("Prked");
                cameraalevel7[0].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student1").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student2").GetComponent<Animator>().Play("Walk");
                Invoke("stopnimation", 3.5f);
                Destroy(other.gameObject);


            }
            if (other.tag == "parking1")
            {
                print("Prked1");
                cameraalevel7[1].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student3").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student4").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student5").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student6").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student7").GetComponent<Animator>().Play("Walk");
                Invoke("stopnimation1", 2.3f);
                Destroy(other.gameObject);
            }
            // The drop for this level reads DropPsslevel7 indexes 0 to 6.
            if (other.tag == "drop")
            {
                print("Prked1");
                DropPsslevel7[0].SetActive(true);
                DropPsslevel7[1].SetActive(true);
                DropPsslevel7[2].SetActive(true);
                DropPsslevel7[3].SetActive(true);
                DropPsslevel7[4].SetActive(true);
                DropPsslevel7[5].SetActive(true);
                DropPsslevel7[6].SetActive(true);
                cameraalevel7[2].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student5").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student6").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student7").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student8").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student51").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student61").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student71").GetComponent<Animator>().Play("Walk");
                Invoke("levelCompletee", 3f);
            }







        }


        // currentLevel 7 selects the level 8 arrays. This block follows level 1: two students at
        // the second stop, a 2.9-second delay, four drop objects and students 5 to 8.
        if (PlayerPositionManager.currentLevel == 7)
        {
            if (other.tag == "parking")
            {
                print("Prked");
                cameraalevel8[0].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student1").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student2").GetComponent<Animator>().Play("Walk");
                Invoke("stopnimation", 3.5f);
                Destroy(other.gameObject);


            }
            if (other.tag == "parking1")
            {
                print("Prked1");
                cameraalevel8[1].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student3").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student4").GetComponent<Animator>().Play("Walk");
                Invoke("stopnimation1", 2.9f);
                Destroy(other.gameObject);
            }
            if (other.tag == "drop")
            {
                print("Prked1");
                // Only indexes 0 to 3 are read, so four entries are enough for DropPsslevel8.
                DropPsslevel8[0].SetActive(true);
                DropPsslevel8[1].SetActive(true);
                DropPsslevel8[2].SetActive(true);
                DropPsslevel8[3].SetActive(true);
                cameraalevel8[2].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student5").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student6").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student7").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student8").GetComponent<Animator>().Play("Walk");
                Invoke("levelCompletee", 3f);
            }







        }



        // currentLevel 8 selects the level 9 arrays, again in the level 1 layout.
        if (PlayerPositionManager.currentLevel == 8)
        {
            if (other.tag == "parking")
            {
                print("Prked");
                cameraalevel9[0].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student1").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student2").GetComponent<Animator>().Play("Walk");
                Invoke("stopnimation", 3.5f);
                Destroy(other.gameObject);


            }
            if (other.tag == "parking1")
            {
                print("Prked1");
                cameraalevel9[1].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student3").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student4").GetComponent<Animator>().Play("Walk");
                Invoke("stopnimation1", 2.9f);
                Destroy(other.gameObject);
            }
            if (other.tag == "drop")
            {
                print("Prked1");
                // Four drop entries, indexes 0 to 3, like levels 1, 2 and 8.
                DropPsslevel9[0].SetActive(true);
                DropPsslevel9[1].SetActive(true);
                DropPsslevel9[2].SetActive(true);
                DropPsslevel9[3].SetActive(true);
                cameraalevel9[2].SetActive(true);
                rb.isKinematic = true;
                GameObject.Find("student5").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student6").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student7").GetComponent<Animator>().Play("Walk");
                GameObject.Find("student8").GetComponent<Animator>().Play("Walk");
                Invoke("levelCompletee", 3f);
                Destroy(other.gameObject);
            }







        }

        // currentLevel 9 selects the level 10 arrays in the level 3 layout. This is the last value
        // checked, so any higher level gets no response from the triggers.
        if (PlayerPositionManager.currentLevel == 9)
        {
                if (other.tag == "parking")
                {
                    print("Prked");
                    cameraalevel10[0].SetActive(true);
                    rb.isKinematic = true;
                    GameObject.Find("student1").GetComponent<Animator>().Play("Walk");
                    GameObject.Find("student2").GetComponent<Animator>().Play("Walk");
                    Invoke("stopnimation", 3.5f);
                    Destroy(other.gameObject);


                }
                if (other.tag == "parking1")
                {
                    print("Prked1");
                    // Index 1 of cameraalevel10 is the view for this second stop, which
                    // stopnimation1 ends after 2.3 seconds.
                    cameraalevel10[1].SetActive(true);
                    rb.isKinematic = true;
                    GameObject.Find("student3").GetComponent<Animator>().Play("Walk");
                    GameObject.Find("student4").GetComponent<Animator>().Play("Walk");
                    GameObject.Find("student5").GetComponent<Animator>().Play("Walk");
                    GameObject.Find("student6").GetComponent<Animator>().Play("Walk");
                    GameObject.Find("student7").GetComponent<Animator>().Play("Walk");
                    Invoke("stopnimation1", 2.3f);
                    Destroy(other.gameObject);
                }
                if (other.tag == "drop")
                {
                    print("Prked1");
                    DropPsslevel10[0].SetActive(true);
                    DropPsslevel10[1].SetActive(true);
                    DropPsslevel10[2].SetActive(true);
                    DropPsslevel10[3].SetActive(true);
                    DropPsslevel10[4].SetActive(true);
                    DropPsslevel10[5].SetActive(true);
                    DropPsslevel10[6].SetActive(true);
                    cameraalevel10[2].SetActive(true);
                    rb.isKinematic = true;
                    GameObject.Find("student5").GetComponent<Animator>().Play("Walk");
                    GameObject.Find("student6").GetComponent<Animator>().Play("Walk");
                    GameObject.Find("student7").GetComponent<Animator>().Play("Walk");
                    GameObject.Find("student8").GetComponent<Animator>().Play("Walk");
                    GameObject.Find("student51").GetComponent<Animator>().Play("Walk");
                    GameObject.Find("student61").GetComponent<Animator>().Play("Walk");
                    GameObject.Find("student71").GetComponent<Animator>().Play("Walk");
                    // This is the last delayed call for the level: after 3 seconds, control passes
                    // to the GameManager through levelCompletee.
                    Invoke("levelCompletee", 3f);
                }
        }

    }

    /// <summary>
    /// Ends a first stop. Clearing isKinematic lets physics move the bus again; then the viewing
    /// object and the two passengers from that stop are removed. The method is reached only through
    /// the Invoke strings in the trigger handler.
    /// </summary>
    public void stopnimation()
    {
        rb.isKinematic = false;

        // FindGameObjectWithTag returns one active object carrying the cmera tag, or null if none
        // is active, in which case SetActive throws. If several are active, only one of them is
        // switched off.
        GameObject.FindGameObjectWithTag("cmera").SetActive(false);
        // The students are looked up again by name rather than through references kept from the
        // trigger handler, so they must still carry these exact names when the delay ends.
        Destroy(GameObject.Find("student1"));
        Destroy(GameObject.Find("student2"));
    }

    /// <summary>
    /// Ends a second stop the same way as stopnimation, removing the same five names, student3 to
    /// student7, whichever level scheduled it.
    /// </summary>
    public void stopnimation1()
    {
        rb.isKinematic = false;
        // This uses the same single-object tag lookup as stopnimation, with the same null and
        // multiple-match behaviour.
        GameObject.FindGameObjectWithTag("cmera").SetActive(false);
        Destroy(GameObject.Find("student3"));
        Destroy(GameObject.Find("student4"));
        Destroy(GameObject.Find("student5"));
        Destroy(GameObject.Find("student6"));
        Destroy(GameObject.Find("student7"));
    }

    /// <summary>
    /// The Invoke target for every drop stop. It only forwards the call, so what finishing a level
    /// does is decided inside GameManager.
    /// </summary>
    public void levelCompletee()
    {
        // This throws if mgamemanager was never assigned in the Inspector, since nothing here
        // fills it in.
        mgamemanager.levelComplete();
    }

  
}
