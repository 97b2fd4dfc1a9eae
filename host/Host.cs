// The start: a console host that does Unity's part for the game's scripts. It boots the "Preloader" scene, builds each
// scene that the scripts load, and reads one command a line from standard input (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// One simulated frame, in seconds; Seconds counts durations in these, so 0.5 seconds is 30
    /// frames.
    /// </summary>
    public const float FrameTime = 1f / 60f;

    public static void Main()
    {
        Start();
        string line;
        // The quit flag is tested before ReadLine, so no input line is consumed after a script
        // quits. The line is trimmed first, so " quit " also ends the loop.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Run(line);
        Quit();
    }

    /// <summary>A fresh engine, the prefabs, and the boot scene "Preloader", which opens the menu.</summary>
    public static void Start()
    {
        Engine.Reset();
        RegisterPrefabs();
        // Subscribing before the first LoadScene means the boot scene is built as well as every
        // scene loaded later.
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
        SceneManager.LoadScene("Preloader");
        Frames(5);
    }

    public static void Quit()
    {
        Engine.Quit();
        // Preferences reach the file only through this Save, which writes each key and its value
        // as one tab-separated line.
        PlayerPrefs.Save();
    }

    public static void Frames(int count)
    {
        // Stops as soon as a script quits, so a long wait ends early.
        for (int i = 0; i < count && !Application.quitRequested; i++) Engine.Frame(FrameTime);
    }

    /// <summary>Runs one command: click (a touch, held for SECONDS if given), call, key, hit, leave, trigger, rest, wait, show, prefs; false if it could not.</summary>
    public static bool Run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return true;
        // Any failure inside a command, such as a missing word, a bad number or an unknown object,
        // is printed as "? line: message". The method then returns false and the host goes on
        // reading.
        try
        {
            Command(words);
            return true;
        }
        catch (Exception e)
        {
            Debug.Output("? " + line + ": " + e.Message);
            return false;
        }
    }

    private static void Command(string[] words)
    {
        // Most commands end with one extra frame so their effects have run before the next
        // command. Wait runs only its own frames, and show and prefs run none.
        switch (words[0])
        {
            case "click":
                // Pointer-down handlers run, then the hold lasts words[2] seconds if given, then
                // pointer-up handlers run. For example, "click X 0.5" holds for 30 frames.
                GameObject button = Object(words[1], true);
                foreach (IPointerDownHandler handler in button.GetComponents<IPointerDownHandler>()) handler.OnPointerDown(new PointerEventData());
                if (words.Length > 2) Frames(Seconds(words[2]));
                foreach (IPointerUpHandler handler in button.GetComponents<IPointerUpHandler>()) handler.OnPointerUp(new PointerEventData());
                Button clicked = button.GetComponent<Button>();
                // A button that is not interactable still gets pointer down and up; only onClick
                // is skipped.
                if (clicked != null && clicked.interactable) clicked.onClick.Invoke();
                Frames(1);
                break;
            case "call":
                Call(Object(words[1], false), words[2], words.Length > 3 ? words[3] : null);
                Frames(1);
                break;
            case "key":
                // The key name must match a KeyCode member exactly. Hold replaces the whole held
                // set, so the empty array releases every key.
                Input.Hold(new[] { Enum.Parse<KeyCode>(words[1]) });
                Frames(words.Length > 2 ? Seconds(words[2]) : 1);
                Input.Hold(new KeyCode[0]);
                Frames(1);
                break;
            case "hit":
            case "leave":
                // If either object lacks a Collider2D, the ignore test is false and the message is
                // still sent. For example, "hit A B 5" sends a relative velocity of (5, 0).
                GameObject target = Object(words[1], true), from = Object(words[2], false);
                if (Physics2D.GetIgnoreCollision(target.GetComponent<Collider2D>(), from.GetComponent<Collider2D>())) Debug.Output(words[1] + " and " + words[2] + " ignore each other");
                else if (words[0] == "hit") target.SendMessage("OnCollisionEnter2D", new Collision2D(from, new Vector2(Number(words[3]), 0)));
                else target.SendMessage("OnCollisionExit2D", new Collision2D(from, Vector2.zero));
                Frames(1);
                break;
            case "trigger":
                GameObject other = Object(words[2], false);
                // An object without a collider gets a BoxCollider2D added, and it keeps that
                // collider for later commands.
                Object(words[1], true).SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>() ?? other.AddComponent<BoxCollider2D>());
                Frames(1);
                break;
            case "rest":
                Object(words[1], false).GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                Frames(1);
                break;
            case "wait":
                Frames(Seconds(words[1]));
                break;
            case "show":
                Debug.Output(Describe(Object(words[1], false)));
                break;
            case "prefs":
                // A missing key prints 0, GetFloat's default. A value saved with SetInt(3) is
                // stored as the text "3" and reads back as 3.
                Debug.Output(words[1] + " = " + PlayerPrefs.GetFloat(words[1]).ToString(CultureInfo.InvariantCulture));
                break;
            default:
                throw new ArgumentException("unknown command");
        }
    }

    /// <summary>
    /// Rounds to whole frames with a floor of one: 0.01 gives 0.6, which rounds to 1, and 0 or a
    /// negative number also gives 1.
    /// </summary>
    private static int Seconds(string text) { return Math.Max(1, (int)Math.Round(Number(text) / FrameTime)); }

    /// <summary>
    /// The decimal point must be a dot; "0,5" reads as 5 because the invariant culture takes the
    /// comma as a thousands separator.
    /// </summary>
    private static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    /// <summary>An object by name, or by a path "Parent/Child/..." from a named object; a touch needs an active one.</summary>
    public static GameObject Object(string path, bool mustBeActive)
    {
        // Only the first name is searched with Engine.FindAny; each later name goes through
        // transform.Find on the object found so far. Once a step finds nothing, ?. carries null
        // through to the "no object" error.
        string[] names = path.Split('/');
        GameObject found = Engine.FindAny(names[0]);
        foreach (string childName in names.Skip(1))
            found = found?.transform.Find(childName)?.gameObject;
        if (found == null) throw new ArgumentException("no object " + path);
        if (mustBeActive && !found.activeInHierarchy) throw new ArgumentException(path + " is not active");
        return found;
    }

    /// <summary>What a scene's event wiring does: calls a public method of a component with one plain argument or none.</summary>
    private static void Call(GameObject target, string componentMethod, string argument)
    {
        // Without a dot, parts[1] is missing and the call throws. The first component whose short
        // type name matches is used, then the first public method with that name and a parameter
        // count of 0 or 1 to match the argument.
        string[] parts = componentMethod.Split('.');
        Component component = target.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == parts[0]);
        if (component == null) throw new ArgumentException(target.name + " has no " + parts[0]);
        var method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == (argument == null ? 0 : 1));
        if (method == null) throw new ArgumentException(parts[0] + " has no public " + parts[1]);
        // Text is converted with the invariant culture, so "2" becomes the int 2.
        // Convert.ChangeType cannot produce an enum, so enum parameters throw.
        object[] args = argument == null ? new object[0] : new[] { System.Convert.ChangeType(argument, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
        if (component is MonoBehaviour behaviour) Engine.Send(behaviour, parts[1], args);
        else method.Invoke(component, args);
    }

    public static string Describe(GameObject go)
    {
        // Name, activity and position always appear; every other field is added only when its
        // component exists or its value differs from the default.
        string text = go.name + ": active=" + go.activeInHierarchy + " position=" + go.transform.position;
        // |w| below 0.99999 means a turn of about half a degree or more. A 1 degree turn has w of
        // about 0.99996 and is printed; a 0.3 degree turn is not.
        if (Mathf.Abs(go.transform.rotation.w) < 0.99999f) text += " rotation=" + go.transform.eulerAngles;
        if ((go.transform.localScale - Vector3.one).magnitude > 0.0001f) text += " scale=" + go.transform.localScale;
        Text label = go.GetComponent<Text>();
        if (label != null) text += " text='" + label.text + "'";
        CanvasGroup group = go.GetComponent<CanvasGroup>();
        // "0.##" keeps at most two decimals and drops trailing zeros, so 0.333 prints as 0.33 and
        // 1 prints as 1.
        if (group != null) text += " alpha=" + group.alpha.ToString("0.##", CultureInfo.InvariantCulture);
        Selectable selectable = go.GetComponent<Selectable>();
        if (selectable != null) text += " interactable=" + selectable.interactable;
        if (selectable is Button) text += " normalColor=" + selectable.colors.normalColor;
        if (selectable is Toggle toggle) text += " isOn=" + toggle.isOn;
        if (selectable is Dropdown dropdown) text += " value=" + dropdown.value;
        if (selectable is Slider slider) text += " value=" + slider.value.ToString("0.##", CultureInfo.InvariantCulture);
        Image image = go.GetComponent<Image>();
        if (image != null) text += " fill=" + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) + " color=" + image.color + " material=" + image.material.name;
        SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
        if (sprite != null) text += " color=" + sprite.color;
        BodyPart part = go.GetComponent<BodyPart>();
        if (part != null) text += " health=" + part.health.ToString(CultureInfo.InvariantCulture);
        CharacterParams character = go.GetComponent<CharacterParams>();
        if (character != null) text += " health=" + character.health;
        Rigidbody2D body = go.GetComponent<Rigidbody2D>();
        if (body != null) text += " velocity=" + body.velocity + " " + body.bodyType + (body.simulated ? string.Empty : " simulated=False");
        Animator animator = go.GetComponent<Animator>();
        if (animator != null) text += " enabled=" + animator.enabled;
        return text;
    }
}
