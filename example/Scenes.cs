/*
 * Builds each scene's objects in code and registers the builders with PlayerLoop in build order,
 * so a load by name or by index finds them. PlayerLoop.Load runs a builder after destroying the
 * objects not kept from the last scene, and only then wakes the active scripts, so all the field
 * wiring done here is in place before any Awake. The Make helpers create objects that register
 * themselves in PlayerLoop.objects, optionally parented, tagged or inactive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes in build order, each built in code as its scene file would hold it: the scripts with
/// their inspector fields wired, blank objects where the art would be, and placeholder values.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The guard keeps a second call to Start from adding the scenes twice.
        if (PlayerLoop.scenes.Count > 0)
            return;
        // The order fixes the build indices: splash 0, startMenu 1, vehicleSelection 2,
        // levelSelection 3, and loading 4, which Level builds.
        Add("splash", Splash);
        Add("startMenu", StartMenu);
        Add("vehicleSelection", VehicleSelection);
        Add("levelSelection", LevelSelection);
        Add("loading", Level);
    }

    static void Add(string name, Action build)
    {
        PlayerLoop.scenes.Add(new KeyValuePair<string, Action>(name, build));
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        // An object made inactive, or one under an inactive parent, is not active in the
        // hierarchy, so Find, FindObjectOfType and the frame loop skip it.
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.parent = parent?.transform;
        gameObject.SetActive(active);
        return gameObject;
    }

    static T Make<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    static void Splash()
    {
        Make<SplashManager>("SplashManager");
        // UnityID is set before Load wakes the scripts, so Awake already sees it.
        Make<Kaizen>("Kaizen").UnityID = "1000000";
        Music();
    }

    /// <summary>
    /// The menu music starts disabled; it plays on awake, so it is heard once it is enabled.
    /// </summary>
    static void Music()
    {
        AudioSource music = Make<AudioSource>("MusicManager");
        music.gameObject.AddComponent<MusicManager>();
        music.clip = new AudioClip { name = "menuMusic" };
        music.enabled = false;
        music.Play();
    }

    static void StartMenu()
    {
        Make<SocailManager>("SocailManager").loading = Make("loading");
        Music();
    }

    static void VehicleSelection()
    {
        vehicleLockManager shop = Make<vehicleLockManager>("vehicleLockManager");
        shop.plyerCash = Make<Text>("cash");
        shop.priceTextHolder = Make("priceHolder");
        shop.priceText = Make<Text>("price", shop.priceTextHolder);
        shop.buyBTN = Make("buy");
        shop.playBTN = Make("play");
        shop.outOfCash = Make("outOfCash");
        shop.truckHolder = Make("truckHolder");
        shop.speedSlider = Make<Slider>("speed");
        shop.powerSlider = Make<Slider>("power");
        shop.handlingSlider = Make<Slider>("handling");
        shop.levelName = "levelSelection";
        // Price and stats step with n: bus1 costs 0 with speed 40, power 50 and handeling 70, and
        // bus5 costs 4000 with 80, 90 and 50. Each car object is a child of truckHolder.
        shop.cars = Enumerable.Range(0, 5).Select(n => new Vehicle
        {
            Name = "bus" + (n + 1),
            CarObject = Make("bus" + (n + 1), shop.truckHolder),
            price = n * 1000,
            speed = 40 + n * 10,
            power = 50 + n * 10,
            handeling = 70 - n * 5
        }).ToArray();

        move showroom = Make<move>("showroom");
        showroom.mvehiclelockmanager = shop;
        showroom.points = Enumerable.Range(0, 5).Select(n =>
        {
            Transform point = Make("point" + n).transform;
            point.position = new Vector3(10 * n, 0, 0);
            return point;
        }).ToArray();
        showroom.leftkey = Make("left");
        showroom.rightkey = Make("right");
        showroom.shopSound = Make<AudioSource>("shopSound");
        showroom.shopSound.clip = new AudioClip { name = "shopMusic" };
        showroom.levelName = "levelSelection";
        showroom.speed = 10;
    }

    /// <summary>
    /// Nine buttons, levels two to ten; child 1 of each is its lock overlay.
    /// </summary>
    static void LevelSelection()
    {
        LevelLockManager levels = Make<LevelLockManager>("LevelLockManager");
        levels.moveSlider = Make<Scrollbar>("scrollbar");
        // Range(2, 9) yields 2 to 10. The number text is made first, so it becomes child 0, and
        // the lock becomes child 1.
        levels.buttons = Enumerable.Range(2, 9).Select(n =>
        {
            GameObject button = Make<Button>("level" + n).gameObject;
            Make<Text>("number" + n, button).text = "" + n;
            Make("lock" + n, button);
            return button;
        }).ToArray();
    }

    /// <summary>
    /// The level itself: the game and time managers, ten levels' cameras and drop passengers, the
    /// stop passengers, the three triggers and the five buses, of which TruckSwitchManager keeps one.
    /// </summary>
    static void Level()
    {
        GameManager game = Make<GameManager>("GameManager");
        TimeManager timer = Make<TimeManager>("TimeManager");
        game.Levelobjectives = Enumerable.Range(1, 10).Select(n => "Level " + n + ": pick up the students at both stops and drop them at school").ToArray();
        game.mAudioSource = Make<AudioSource>("sound");
        game.bgMusic = new AudioClip { name = "bgMusic" };
        game.levelCompleteSound = new AudioClip { name = "levelComplete" };
        game.music = Make<AudioSource>("music");
        game.music.clip = new AudioClip { name = "traffic" };
        game.music.Play();
        game.arrow = Make("arrow");
        game.mTimeManager = timer;
        game.mPlayerPosManager = Make<PlayerPositionManager>("PlayerPositionManager");
        game.pauseMenu = Make("pauseMenu");
        game.levelFailedMenu = Make("levelFailedMenu");
        game.levelCompleteMenu = Make("levelCompleteMenu");
        game.timesUp = Make("timesUp");
        game.objectiveMenu = Make("objectiveMenu");
        // These texts are children of their menus, so they are hidden whenever the menu object is
        // inactive.
        game.cashEarn = Make<Text>("cashEarned", game.levelCompleteMenu);
        game.objText = Make<Text>("objective", game.objectiveMenu);
        game.volime = Make<Slider>("volume", game.pauseMenu);
        game.volime.value = 1;
        // Level times rise by 10 s, from 120 at index 0 to 210 at index 9.
        timer.levelTime = Enumerable.Range(0, 10).Select(n => 120f + 10 * n).ToArray();
        timer.timeText = Make<Text>("time");
        timer.mGameManager = game;

        GameObject[][] cameras = new GameObject[10][], drops = new GameObject[10][];
        string[] fewPassengers = { "student5", "student6", "student7", "student8" };
        string[] manyPassengers = fewPassengers.Concat(new[] { "student51", "student61", "student71" }).ToArray();
        for (int level = 1; level <= 10; level++)
        {
            // Each level gets three inactive cameras tagged "cmera" and named like level4Camera2;
            // while inactive, tag and name lookups skip them.
            cameras[level - 1] = Enumerable.Range(1, 3).Select(n => Make("level" + level + "Camera" + n, null, false, "cmera")).ToArray();
            GameObject dropPss = Make("DropPss" + level);
            // Levels 3 to 7 and 10 get seven passengers and the rest get four: level 2 gets
            // student5 to student8, and level 5 adds student51, student61 and student71.
            string[] names = (level >= 3 && level <= 7) || level == 10 ? manyPassengers : fewPassengers;
            // Each level's passengers sit under their own DropPss object and start inactive, so
            // the repeated names are not found by name while hidden.
            drops[level - 1] = names.Select(name => Make<Animator>(name, dropPss).gameObject).ToArray();
            foreach (GameObject passenger in drops[level - 1])
                passenger.SetActive(false);
        }
        for (int n = 1; n <= 7; n++)
            Make<Animator>("student" + n);
        // Each trigger's tag equals its name, and each carries a Collider, which Drive looks up by
        // tag and passes to the bus.
        foreach (string tag in new[] { "parking", "parking1", "drop" })
            Make(tag, null, true, tag).AddComponent<Collider>();

        GameObject[] buses = Enumerable.Range(1, 5).Select(n =>
        {
            BusController driver = Make<BusController>("p" + n);
            driver.gameObject.AddComponent<Rigidbody>();
            // The buses start inactive, so Load does not wake them; a bus is woken and started in
            // the first frame after it is activated.
            driver.gameObject.SetActive(false);
            driver.mgamemanager = game;
            for (int level = 1; level <= 10; level++)
            {
                // These twenty fields must be public members of BusController with exactly these
                // names, because GetField sees only public fields and returns null for any other.
                // All five buses get the same array objects.
                typeof(BusController).GetField("cameraalevel" + level).SetValue(driver, cameras[level - 1]);
                typeof(BusController).GetField("DropPsslevel" + level).SetValue(driver, drops[level - 1]);
            }
            return driver.gameObject;
        }).ToArray();
        TruckSwitchManager trucks = Make<TruckSwitchManager>("TruckSwitchManager");
        trucks.CarCam = Make("CarCam", null, false);
        trucks.p1 = buses[0];
        trucks.p2 = buses[1];
        trucks.p3 = buses[2];
        trucks.p4 = buses[3];
        trucks.p5 = buses[4];
    }
}
