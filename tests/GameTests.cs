/*
 * Drives the game from outside by starting scenes by index with Program.Start and sending text
 * commands such as tap, wait, drive and slide through Program.Run. It then reads back the UI,
 * PlayerPrefs, static fields and loaded scene index. Open resets the shared engine and script
 * state before each scenario. Find, Shown, State and BusHeld read the live scene. The scene
 * indexes seen here are 0 splash, 1 menu, 2 showroom, 3 level selection and 4 the driving level.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, played through the example's scenes and commands. The engine and the scripts keep
/// static state, so the tests run one at a time and each starts from a clean game.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Destroys what earlier tests left, clears the statics, then loads the splash (which brings the
    /// ad wrapper and the music) and the scene, and runs its first frame.
    /// </summary>
    static void Open(int scene, int level = 0)
    {
        // Unity's Destroy takes effect at the end of a frame, so the frame run below is what
        // removes these objects before anything new is loaded.
        foreach (GameObject gameObject in PlayerLoop.objects)
            Object.Destroy(gameObject);
        PlayerLoop.Frame(0);
        // Several scenarios leave time frozen at 0 or a level, truck or cash set, so each of these
        // statics is put back before loading.
        PlayerPrefs.DeleteAll();
        Kaizen.PLAYER_CASH = 0;
        PlayerPositionManager.currentLevel = level;
        TruckSwitchManager.SELECTED_TRUCK = 0;
        Time.timeScale = 1;
        // Scene 0 is always started first so later scenes find what it creates; when scene 0
        // itself is asked for, it is not started twice.
        Program.Start(0);
        if (scene > 0)
            Program.Start(scene);
    }

    /// <summary>
    /// Commands run strictly in the order given, so a wait only advances time after the taps before
    /// it.
    /// </summary>
    static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
    }

    static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    /// <summary>
    /// Throws if the named object is absent or has no Text component, so call it only where the
    /// object must exist.
    /// </summary>
    static string Shown(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    /// <summary>
    /// Can return null for an object that exists but has no current state, as student5 does at the
    /// second stop.
    /// </summary>
    static string State(string name)
    {
        return Find(name).GetComponent<Animator>().state;
    }

    /// <summary>
    /// A kinematic Rigidbody is not moved by physics, so true means the bus is held in place.
    /// FindObjectOfType takes the first BusController it finds, which assumes there is only one
    /// bus.
    /// </summary>
    static bool BusHeld()
    {
        return Object.FindObjectOfType<BusController>().GetComponent<Rigidbody>().isKinematic;
    }

    [Fact]
    public void SplashKeepsSavedPrefsAndOpensTheMenuAfterFourSeconds()
    {
        Open(0);
        PlayerPrefs.SetInt("levelTwo", 1);
        // Starting the splash again after writing a pref shows that the splash keeps existing
        // saves rather than wiping them.
        Program.Start(0);
        Assert.Equal(1, PlayerPrefs.GetInt("levelTwo"));
        Run("wait 3.9");
        // At 3.9 seconds the splash is still up, and the extra 0.1 makes exactly 4 seconds, when
        // the menu at index 1 loads.
        Assert.Equal(0, Application.loadedLevel);
        Run("wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void MenuMusicIsKeptIntoTheMenuAndEndsInTheShowroom()
    {
        Open(0);
        GameObject music = Find("MusicManager");
        Run("wait 4");
        // Only one MusicManager exists after reaching the menu, so the splash's music carries over
        // and is not duplicated.
        Assert.Equal(new[] { music }, PlayerLoop.objects.Where(o => o.GetComponent<MusicManager>()));
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
        Run("tap SocailManager gotoLevel vehicleSelection");
        // A destroyed UnityEngine.Object converts to false, so this checks that the music is gone
        // in the showroom.
        Assert.False((bool)music);
    }

    [Fact]
    public void MainMenuShowsLoadingAndSavesAnEmptyPlayerName()
    {
        Open(1);
        SocailManager menu = Object.FindObjectOfType<SocailManager>();
        Assert.Null(Find("loading"));
        menu.getUserName();
        // Passing null as the default separates a saved empty name from a missing key.
        Assert.Equal("", PlayerPrefs.GetString("playerName", null));
        menu.gotoLevel("vehicleSelection");
        Assert.NotNull(Find("loading"));
        // The loading screen is visible right after the call, and the scene change to index 2 only
        // happens on the next frame.
        PlayerLoop.Frame(0);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void ShowroomShowsEachVehiclesPriceStatsAndButtons()
    {
        Open(2);
        Assert.NotNull(Find("play"));
        Assert.Null(Find("buy"));
        Assert.Null(Find("priceHolder"));
        Run("tap move moveForward", "wait 1");
        // The third argument is the decimal precision; one step forward plus a second of movement
        // leaves the showroom at x 10.
        Assert.Equal(10, Find("showroom").transform.position.x, 3);
        Assert.Equal("1000", Shown("price"));
        Assert.NotNull(Find("buy"));
        Assert.Null(Find("play"));
        Assert.Equal(new[] { 0.5f, 0.6f, 0.65f }, new[] { "speed", "power", "handling" }.Select(n => Find(n).GetComponent<Slider>().value));
    }

    [Fact]
    public void BuyingTakesThePriceSavesTheVehicleOrShowsOutOfCash()
    {
        Open(2);
        // 999 is one short of the 1000 price shown for the second vehicle, so the purchase must be
        // refused.
        Kaizen.PLAYER_CASH = 999;
        Run("tap move moveForward", "tap move buyVehicle");
        Assert.NotNull(Find("outOfCash"));
        Assert.Null(Find("truckHolder"));
        Assert.Equal(999, Kaizen.PLAYER_CASH);
        Run("tap vehicleLockManager backToSelection");
        Assert.Null(Find("outOfCash"));
        Assert.NotNull(Find("truckHolder"));

        // 1500 minus the 1000 price leaves 500, in memory and under the PLAYER_CASH pref, with
        // bus2 marked as owned.
        Kaizen.PLAYER_CASH = 1500;
        Run("tap move buyVehicle");
        Assert.Equal(500, Kaizen.PLAYER_CASH);
        Assert.Equal(500, PlayerPrefs.GetInt("PLAYER_CASH"));
        Assert.Equal(1, PlayerPrefs.GetInt("bus2"));
        // The showroom was reloaded: one step forward shows the vehicle bought, now owned.
        Run("tap move moveForward");
        Assert.NotNull(Find("play"));
        Assert.Null(Find("buy"));

        Kaizen.PLAYER_CASH = 2000;
        // After the reload, the earlier step shows vehicle two, so this step reaches vehicle
        // three; starting with 2000 and ending at 0 means it costs 2000.
        Run("wait 1", "tap move moveForward", "tap move buyVehicle");
        Assert.Equal(0, Kaizen.PLAYER_CASH);
        Assert.Equal(1, PlayerPrefs.GetInt("bus3"));

        // One step past the last vehicle still shows it with Buy.
        Kaizen.PLAYER_CASH = 4000;
        // The purchase reloads the showroom to the first vehicle, so five steps go one past the
        // fifth. Spending all 4000 on bus5 shows the last vehicle stays selected.
        Run("wait 1", "tap move moveForward", "tap move moveForward", "tap move moveForward", "tap move moveForward", "tap move moveForward");
        Assert.NotNull(Find("buy"));
        Run("tap move buyVehicle");
        Assert.Equal(0, Kaizen.PLAYER_CASH);
        Assert.Equal(1, PlayerPrefs.GetInt("bus5"));
    }

    [Fact]
    public void PlayingTakesTheVehicleShownIntoTheLevel()
    {
        Open(2);
        Run("tap move moveForward", "tap move playGame");
        // One step forward selects truck index 1, and playing opens level selection at index 3.
        Assert.Equal(1, TruckSwitchManager.SELECTED_TRUCK);
        Assert.Equal(3, Application.loadedLevel);
        Run("tap LevelLockManager startLevel 0");
        // Exactly one bus is spawned, named p2, matching the truck index 1 chosen in the showroom.
        Assert.Equal(new[] { "p2" }, PlayerLoop.objects.Where(o => o.GetComponent<BusController>()).Select(o => o.name));
        Assert.NotNull(Find("p2"));
        Assert.NotNull(Find("CarCam"));
    }

    [Fact]
    public void LevelSelectionShowsLocksAndStartsLevels()
    {
        Open(3);
        // Enumerable.Range(2, 9) yields levels 2 through 10, all locked in a fresh game.
        Assert.All(Enumerable.Range(2, 9), n => Assert.False(Find("level" + n).GetComponent<Button>().interactable));
        // This key unlocks level 3 alone; level 2 keeps its lock, so unlocks are read per level
        // rather than as a running count.
        PlayerPrefs.SetInt("levelThere", 1);
        Program.Start(3);
        Assert.True(Find("level3").GetComponent<Button>().interactable);
        Assert.Null(Find("lock3"));
        Assert.NotNull(Find("lock2"));

        // Two left taps from 0.995 end at exactly 1, so the scrollbar value is capped there.
        Run("slide scrollbar 0.995", "tap LevelLockManager moveLeft", "tap LevelLockManager moveLeft");
        Assert.Equal(1f, Find("scrollbar").GetComponent<Scrollbar>().value);
        Run("tap LevelLockManager startLevel 4");
        Assert.Equal(4, PlayerPositionManager.currentLevel);
        Assert.Equal(4, Application.loadedLevel);
        // The level scene replaced level selection, so it is started again before its back button
        // can be pressed.
        Program.Start(3);
        Run("tap LevelLockManager backToShop");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void RewardedAdUnlocksTheNextLevel()
    {
        Open(3);
        PlayerPrefs.SetInt("levelTwo", 1);
        PlayerPrefs.SetInt("levelThere", 1);
        Program.Start(3);
        // With levels two and three open, the ad unlocks only level four, the first locked one.
        Run("tap LevelLockManager ShowRewardedVideo");
        Assert.Equal(1, PlayerPrefs.GetInt("levelFour"));
        Assert.Equal(0, PlayerPrefs.GetInt("levelFive"));
        Assert.True(Find("level4").GetComponent<Button>().interactable);
        Assert.Null(Find("lock4"));
    }

    [Fact]
    public void LevelStartsWithItsObjectiveAndTime()
    {
        // Level index 3 is passed so the objective text and time come from that level; the times
        // seen here are 2:00, 2:10 and 2:30 for levels 0, 1 and 3.
        Open(4, 3);
        GameManager game = Object.FindObjectOfType<GameManager>();
        Assert.Equal(game.Levelobjectives[3], game.objText.text);
        Assert.All(new[] { game.pauseMenu, game.levelFailedMenu, game.levelCompleteMenu, game.timesUp, game.objectiveMenu },
            menu => Assert.False(menu.activeSelf));
        Assert.Equal("00:02:30", Shown("time"));
    }

    [Fact]
    public void CountdownEndsInTimesUp()
    {
        Open(4);
        Run("wait 1");
        Assert.Equal("00:01:59", Shown("time"));
        // After 119.5 of the 120 seconds, Times Up is still hidden; one more second passes zero
        // and shows it.
        Run("wait 118.5");
        Assert.Null(Find("timesUp"));
        Run("wait 1");
        Assert.NotNull(Find("timesUp"));
        Assert.Equal("Time's UP", Shown("time"));
        Assert.Equal(0, Time.timeScale);
        // With timeScale at 0, a further second leaves maxTime unchanged, so the countdown has
        // stopped.
        float left = TimeManager.maxTime;
        Run("wait 1");
        Assert.Equal(left, TimeManager.maxTime);
    }

    [Fact]
    public void PauseAndObjectivesFreezeTheLevel()
    {
        Open(4);
        // Pausing right after reaching a stop keeps the timer at 2:00 and the bus held through 5
        // seconds; after resuming, 4 seconds of running time release it and count down to 1:56.
        Run("drive parking", "tap GameManager pauseGame", "wait 5");
        Assert.NotNull(Find("pauseMenu"));
        Assert.Equal("00:02:00", Shown("time"));
        Assert.True(BusHeld());
        Run("slide volume 0.3");
        Assert.Equal(0.3f, Object.FindObjectOfType<GameManager>().music.volume);
        Run("tap GameManager resumeGame", "wait 4");
        Assert.Null(Find("pauseMenu"));
        Assert.Equal("00:01:56", Shown("time"));
        Assert.False(BusHeld());

        // The objectives panel freezes the timer as pause does, and hiding it lets one second run
        // to 1:55.
        Run("tap GameManager showObjectives", "wait 2");
        Assert.NotNull(Find("objectiveMenu"));
        Assert.Equal("00:01:56", Shown("time"));
        Run("tap GameManager hideObjective", "wait 1");
        Assert.Null(Find("objectiveMenu"));
        Assert.Equal("00:01:55", Shown("time"));
    }

    [Fact]
    public void SteeringModesExcludeEachOther()
    {
        Open(4);
        Run("tap GameManager showstaring");
        // Each mode switches off the other two: showstaring leaves only the wheel, showtitle only
        // the accelerometer, and ShowArrows neither while showing the arrow buttons.
        Assert.Equal((false, true), (RCC_Settings.instance.useAccelerometerForSteering, RCC_Settings.instance.useSteeringWheelForSteering));
        Assert.Null(Find("arrow"));
        Run("tap GameManager showtitle");
        Assert.Equal((true, false), (RCC_Settings.instance.useAccelerometerForSteering, RCC_Settings.instance.useSteeringWheelForSteering));
        Assert.Null(Find("arrow"));
        Run("tap GameManager ShowArrows");
        Assert.Equal((false, false), (RCC_Settings.instance.useAccelerometerForSteering, RCC_Settings.instance.useSteeringWheelForSteering));
        Assert.NotNull(Find("arrow"));
    }

    [Fact]
    public void BusStopsLetStudentsOffAndTheDropCompletesTheLevel()
    {
        Open(4);
        Run("drive parking");
        Assert.NotNull(Find("level1Camera1"));
        Assert.True(BusHeld());
        Assert.Equal(new[] { "Walk", "Walk" }, new[] { State("student1"), State("student2") });
        Run("wait 3.5");
        Assert.False(BusHeld());
        Assert.Null(Find("level1Camera1"));
        // The ?? chain is null only when both students are gone.
        Assert.Null(Find("student1") ?? Find("student2"));

        Run("drive parking1");
        Assert.NotNull(Find("level1Camera2"));
        // Student5 exists but is not walking yet at the second stop; it walks at the drop with
        // students 6 to 8.
        Assert.Equal(new[] { "Walk", "Walk", null }, new[] { State("student3"), State("student4"), State("student5") });
        Run("wait 2.9");
        Assert.False(BusHeld());
        Assert.Null(Find("level1Camera2"));
        Assert.Null(Find("student3") ?? Find("student4"));

        Run("drive drop");
        Assert.Equal(Enumerable.Repeat("Walk", 4), new[] { "student5", "student6", "student7", "student8" }.Select(State));
        // The complete menu appears 3 seconds after the drop, not at 2.9.
        Run("wait 2.9");
        Assert.Null(Find("levelCompleteMenu"));
        Run("wait 0.1");
        Assert.NotNull(Find("levelCompleteMenu"));

        // Level 2 lets five students off at parking1, and they are gone within 2.3 seconds.
        Open(4, 2);
        Run("drive parking1");
        Assert.All(new[] { "student3", "student4", "student5", "student6", "student7" }, n => Assert.Equal("Walk", State(n)));
        Run("wait 2.3");
        Assert.All(new[] { "student3", "student4", "student5", "student6", "student7" }, n => Assert.Null(Find(n)));
    }

    [Fact]
    public void LevelCompleteSavesCashAndUnlockAndGivesStars()
    {
        Open(4);
        Kaizen.PLAYER_CASH = 1000;
        // Starting from 1000, the cash shown and saved afterwards is 1500, and level two is
        // unlocked.
        Run("tap GameManager levelComplete");
        Assert.Equal("Cash Earned 1500", Shown("cashEarned"));
        Assert.Equal(1500, PlayerPrefs.GetInt("PLAYER_CASH"));
        Assert.Equal(1, PlayerPrefs.GetInt("levelTwo"));

        TimeManager timer = Object.FindObjectOfType<TimeManager>();
        // Stars read the static maxTime: 60.5 gives 3, 60 and 20.5 give 2, and 20 gives 1, so each
        // threshold is strictly above.
        Assert.Equal(new[] { 3, 2, 2, 1 }, new[] { 60.5f, 60f, 20.5f, 20f }.Select(left =>
        {
            TimeManager.maxTime = left;
            return timer.givingStars();
        }));
    }

    [Fact]
    public void AfterTheLevelItsButtonsLoadTheirScenes()
    {
        Open(4);
        // Restarting after 5 seconds keeps level 0 and resets the timer to 2:00.
        Run("wait 5", "tap GameManager restartGame");
        Assert.Equal(0, PlayerPositionManager.currentLevel);
        Assert.Equal("00:02:00", Shown("time"));
        // Next level unlocks level two, moves to level 1 and loads its 2:10 time.
        Run("tap GameManager nextLevel");
        Assert.Equal(1, PlayerPrefs.GetInt("levelTwo"));
        Assert.Equal(1, PlayerPositionManager.currentLevel);
        Assert.Equal("00:02:10", Shown("time"));
        // A failed level shows its menu and freezes time; back to main then loads the menu at
        // index 1.
        Run("tap GameManager levelFailed");
        Assert.NotNull(Find("levelFailedMenu"));
        Assert.Equal(0, Time.timeScale);
        Run("tap GameManager backToMain");
        Assert.Equal(1, Application.loadedLevel);
    }
}
