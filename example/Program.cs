/*
 * Runs the game from standard input. Main first calls Start, which registers the scenes, loads
 * scene 0 and runs its first frame. It then hands each line to Run until input ends or the quit
 * flag is set. Run dispatches on the first word: tap, drive and slide act on live objects and then
 * run a 0 s frame through Step, wait runs 0.1 s frames, and show prints the state. All of them
 * read and change the engine state held statically in PlayerLoop.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Does the engine's part: loads scene 0, runs its first frame, then turns each typed command into
/// the player's input until the end of input or Application.Quit.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start(0);
        string line;
        // The quit flag is tested before each read, so a command that calls Application.Quit ends
        // the loop without waiting for another line.
        while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>
    /// Loads the scene by build index and runs its first frame.
    /// </summary>
    public static void Start(int scene)
    {
        Scenes.Register();
        PlayerLoop.Load(scene);
        PlayerLoop.Frame(0);
    }

    public static void Run(string line)
    {
        // Runs of spaces collapse, so "tap  A  b" gives three words, and a blank line gives none
        // and is skipped without an echo.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        Console.WriteLine("> " + string.Join(" ", words));
        try
        {
            switch (words[0])
            {
                case "tap":
                    // The argument is null when only three words were typed; fewer than three
                    // words throw IndexOutOfRangeException, which the catch below reports.
                    Tap(words[1], words[2], words.Length > 3 ? words[3] : null);
                    break;
                case "drive":
                    Drive(words[1]);
                    break;
                case "slide":
                    Slide(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                    break;
                case "wait":
                    // The frame count is rounded half to even: wait 1.25 gives 12.5 and so 12
                    // frames of 0.1 s, while wait 0.04 or a negative time runs none.
                    for (int frames = (int)Math.Round(10 * double.Parse(words[1], CultureInfo.InvariantCulture)); frames > 0; frames--)
                        Step(0.1f);
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("Commands: tap <Script> <method> [argument], drive <tag>, slide <object> <value>, wait <seconds>, show");
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is InvalidCastException)
        {
            // Only these three exception types become a message, such as a missing word, a
            // non-numeric value, or no argument for an int parameter, which Convert.ChangeType
            // rejects with InvalidCastException; any other exception leaves Run.
            Console.WriteLine("Bad command: " + e.Message);
        }
    }

    /// <summary>
    /// What a button's OnClick does: calls the public method on the live, active script.
    /// </summary>
    static void Tap(string scriptName, string methodName, string argument)
    {
        Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(scriptName)).FirstOrDefault(t => t != null);
        // Only components on objects active in the hierarchy are found, so a script under an
        // inactive parent is reported as missing.
        MonoBehaviour script = type == null ? null : Object.FindObjectOfType(type) as MonoBehaviour;
        MethodInfo method = type?.GetMethod(methodName);
        if (!script || method == null)
        {
            Console.WriteLine("No active " + scriptName + " with a public " + methodName);
            return;
        }
        // Every parameter gets the same argument, converted to that parameter's type; a
        // parameterless method gets an empty array and the argument is ignored.
        PlayerLoop.Send(script, methodName, method.GetParameters()
            .Select(p => Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
        // A 0 s frame lets Start, Update, invokes already due and any requested scene load run
        // without advancing the clock.
        Step(0);
    }

    /// <summary>
    /// The active bus enters the trigger collider with this tag.
    /// </summary>
    static void Drive(string tag)
    {
        BusController bus = Object.FindObjectOfType<BusController>();
        GameObject trigger = GameObject.FindGameObjectWithTag(tag);
        if (!bus || !trigger)
        {
            Console.WriteLine("No bus or no trigger tagged " + tag);
            return;
        }
        // The Collider is passed by reflection; if the bus's class has no such method, nothing is
        // called, but the frame still runs.
        PlayerLoop.Send(bus, "OnTriggerEnter", trigger.GetComponent<Collider>());
        Step(0);
    }

    static void Slide(string name, float value)
    {
        GameObject target = GameObject.Find(name);
        // A Slider wins when the object has both. The scrollbar's setter clamps into 0 to 1, while
        // the slider keeps the value as given.
        Slider slider = target ? target.GetComponent<Slider>() : null;
        Scrollbar scrollbar = target ? target.GetComponent<Scrollbar>() : null;
        if (slider)
            slider.value = value;
        else if (scrollbar)
            scrollbar.value = value;
        else
        {
            Console.WriteLine("No slider or scrollbar " + name);
            return;
        }
        Step(0);
    }

    /// <summary>
    /// Runs a frame and, where it loaded a scene, the new scene's first frame. Input ends the frame it
    /// came in with a frame of 0 s.
    /// </summary>
    static void Step(float seconds)
    {
        // The extra frame runs the Start calls of the scene just loaded, since Load itself only
        // wakes its scripts.
        if (PlayerLoop.Frame(seconds))
            PlayerLoop.Frame(0);
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevel + " " + PlayerLoop.scenes[Application.loadedLevel].Key
            + ", cash " + Kaizen.PLAYER_CASH + ", timeScale " + Time.timeScale);
        foreach (GameObject gameObject in PlayerLoop.objects.Where(o => o.activeInHierarchy))
        {
            string line = "  " + gameObject.name;
            Text text = gameObject.GetComponent<Text>();
            Slider slider = gameObject.GetComponent<Slider>();
            Scrollbar scrollbar = gameObject.GetComponent<Scrollbar>();
            Button button = gameObject.GetComponent<Button>();
            AudioSource audio = gameObject.GetComponent<AudioSource>();
            Animator animator = gameObject.GetComponent<Animator>();
            Rigidbody body = gameObject.GetComponent<Rigidbody>();
            Vector3 position = gameObject.transform.position;
            if (text)
                line += " text \"" + text.text + "\"";
            if (slider)
                line += " value " + slider.value;
            if (scrollbar)
                line += " value " + scrollbar.value;
            if (button)
                line += " interactable " + button.interactable;
            if (audio)
                line += " playing " + audio.isPlaying + " volume " + audio.volume;
            if (animator && animator.state != null)
                line += " state " + animator.state;
            if (body)
                line += " kinematic " + body.isKinematic;
            if (position.x != 0 || position.y != 0 || position.z != 0)
                line += " at " + position.x + "," + position.y + "," + position.z;
            Console.WriteLine(line);
        }
    }
}
