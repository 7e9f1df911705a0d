// The start: the host's part of the player. It builds the two scenes as the editor would have laid
// them out, runs the player loop, turns typed lines into taps, the back key, typing and waiting,
// and prints what the screen shows.
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Builds the Logo scene, sends Awake to its active scripts and runs a first zero-length frame, so
// Start and Update have already run before the first line is read.
Host.Launch();
Host.Show();
string line;
// The loop stops when a script calls Application.Quit, which clears Player.running, or when input
// ends and ReadLine returns null.
while (Player.running && (line = Console.ReadLine()) != null)
{
    // An unknown line runs no frame, so the state printed after it is unchanged.
    if (!Host.Do(line))
    {
        Console.WriteLine("unknown: " + line);
    }
    Host.Show();
}

public static class Host
{
    /// <summary>
    /// Set only when Candle2D is built, and left pointing at the last such scene while Logo runs;
    /// Show checks the scene name before reading them.
    /// </summary>
    public static CManager manager;
    public static CSaveString save;
    /// <summary>
    /// The scripts Tap searches, replaced by each scene builder, so taps reach only the scene built
    /// last.
    /// </summary>
    static MonoBehaviour[] scripts;
    /// <summary>
    /// Keys match by the record struct's value equality on all four floats, so only these exact
    /// tints get a name.
    /// </summary>
    static readonly Dictionary<Color, string> names = new()
    {
        [new Color(1, 0.92f, 0.016f, 1)] = "yellow",
        [new Color(0, 1, 1, 1)] = "cyan",
        [new Color(1, 0, 1, 1)] = "magenta",
        [new Color(0, 1, 0, 1)] = "green",
        [new Color(1, 1, 1, 1)] = "white",
    };

    public static void Launch()
    {
        // Player.Load runs the builder registered under a scene's name, then sends Awake to the
        // scripts on active objects.
        Player.scenes = new() { ["Logo"] = Logo, ["Candle2D"] = Candle2D };
        Player.Launch("Logo");
    }

    static void Logo()
    {
        scripts = new MonoBehaviour[] { new GameObject("logo").AddComponent<CLogo>() };
    }

    static void Candle2D()
    {
        manager = new GameObject("manager").AddComponent<CManager>();
        save = manager.gameObject.AddComponent<CSaveString>();
        // Tap searches these in this order, so a method found on more than one script goes to the
        // first.
        scripts = new MonoBehaviour[] { manager, save, manager.gameObject.AddComponent<CRink>() };
        manager._candle0 = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            var lamp = manager._candle0[i] = new GameObject("lamp " + i) { tag = "Candle" + i };
            lamp.AddComponent<SpriteRenderer>();
            var candle = lamp.AddComponent<CCandleObj>();
            candle._manager = manager;
            candle._saveSting = save;
            // Only lamp 0 stays on; the others' scripts get no Awake, Start or Update until
            // SetActive(true), which calls their OnEnable at once.
            lamp.SetActive(i == 0);
        }
        manager._textHide = new GameObject("instructions");
        manager._colorImg = new GameObject("colour button").AddComponent<Image>();
        manager._endImg = Hidden("quit dialog");
        save._panelPref = Hidden("message panel");
        save._ADPanel = Hidden("ad panel");
        foreach (var slot in new[] { "Main", "1", "2", "3", "4", "5" })
        {
            // The field name is built from the slot, e.g. "3" gives _inputField3, and set by
            // reflection.
            typeof(CSaveString).GetField("_inputField" + slot).SetValue(save, new GameObject("slot " + slot).AddComponent<InputField>());
        }
    }

    static GameObject Hidden(string name)
    {
        var hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    // The field of slot 1 to 5, or of the main message.
    public static InputField Field(string slot)
    {
        // Maps "main" to Main; a slot with no such field, e.g. "7", gives null, which Do treats as
        // an unknown line.
        return typeof(CSaveString).GetField("_inputField" + (slot == "main" ? "Main" : slot))?.GetValue(save) as InputField;
    }

    // Does one typed line, then runs a frame; false for a line it does not know.
    public static bool Do(string line)
    {
        // At most three parts, so typed text keeps its spaces: "type 3 a b" gives type, 3 and "a
        // b".
        var words = line.Split(' ', 3);
        // Stays 0 for every line but wait, so those run a zero-length frame.
        float seconds = 0;
        if (words[0] == "back")
        {
            // Read by GetKeyDown during this frame's Update; Frame resets it afterwards, so the
            // press lasts one frame.
            Input.keyDown = KeyCode.Escape;
        }
        else if (words[0] == "type" && words.Length > 1 && Player.scene == "Candle2D" && Field(words[1]) is InputField field)
        {
            // "type 3" with no text empties the field.
            field.text = words.Length > 2 ? words[2] : "";
        }
        else if (!(words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], CultureInfo.InvariantCulture, out seconds)) && !Tap(words[0]))
        {
            return false;
        }
        // If the tap loaded a scene, this is the new scene's first frame, where its Start runs.
        Player.Frame(seconds);
        return true;
    }

    // Taps the button that calls the method of that name in the running scene.
    static bool Tap(string method)
    {
        // Only names starting with Btn, or KeyStart, can be tapped, so lifecycle methods such as
        // Update cannot be called from the console.
        var script = method.StartsWith("Btn") || method == "KeyStart" ? scripts.FirstOrDefault(s => s.GetType().GetMethod(method) != null) : null;
        script?.GetType().GetMethod(method).Invoke(script, null);
        return script != null;
    }

    public static void Show()
    {
        Console.WriteLine("scene " + Player.scene);
        if (Player.scene != "Candle2D")
        {
            return;
        }
        foreach (var lamp in manager._candle0.Where(l => l.activeSelf))
        {
            Console.WriteLine(lamp.name + " " + Name(lamp.GetComponent<SpriteRenderer>().color));
        }
        Console.WriteLine("colour button " + Name(manager._colorImg.color));
        foreach (var shown in new[] { manager._textHide, save._panelPref, save._ADPanel, manager._endImg }.Where(o => o.activeSelf))
        {
            Console.WriteLine(shown.name + " shown");
            // The loop condition also checks for the message panel, so slots print only under it.
            for (int i = 1; i < 6 && shown == save._panelPref; i++)
            {
                Console.WriteLine($"  slot {i}: {Field(i.ToString()).text}");
            }
        }
        Console.WriteLine("main message: " + save._inputFieldMain.text);
    }

    /// <summary>
    /// Unnamed tints print through the record struct's ToString.
    /// </summary>
    static string Name(Color color) => names.GetValueOrDefault(color, color.ToString());
}
