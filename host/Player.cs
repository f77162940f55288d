// The console host: a plain stand-in for the Unity player, written for this project. It opens the
// scenes that Scenes.cs builds, runs the frames, delivers the user's clicks and keys, and prints the
// screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Upper bound for Settle: at Engine.FrameTime of 0.02 s, 3000 frames simulate 60 seconds. A
    /// tween or load that never ends stops there instead of looping forever.
    /// </summary>
    private const int MaxFrames = 3000;
    /// <summary>
    /// The object the pointer is over. MoveTo sends it the exit event before entering another
    /// object. Start clears it because Engine.Open discards the old scene's objects.
    /// </summary>
    private static GameObject hovered;

    public static int Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        // Save files go under .save in the working directory. The folder is created first, so
        // scripts that write to persistentDataPath find it.
        Application.persistentDataPath = Path.GetFullPath(".save");
        Directory.CreateDirectory(Application.persistentDataPath);
        // An optional first argument is a build index from Scenes.Register. Without one the main
        // menu (0) opens; a non-number throws from int.Parse.
        Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        Console.Write(Screen());
        string line;
        // Reads commands until input ends or a script calls Application.Quit. After a quit, no
        // screen is printed for the last command.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            Do(line);
            if (!Engine.QuitRequested)
            {
                Console.Write(Screen());
            }
        }
        return 0;
    }

    /// <summary>Opens a scene by build index and runs it until it settles.</summary>
    public static void Start(int buildIndex)
    {
        Scenes.Register();
        hovered = null;
        Engine.Open(buildIndex);
        Settle();
    }

    /// <summary>Carries out one input command, then runs frames until no tween plays and no load waits.</summary>
    public static void Do(string command)
    {
        // Splits into at most three words: verb, object name, and a rest that keeps its spaces.
        // For example, "type DigitInput 12 34" gives verb type, name DigitInput and rest "12 34".
        // Main skips blank lines, so words[0] exists.
        string[] words = command.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string verb = words[0];
        string name = words.Length > 1 ? words[1] : "";
        string rest = words.Length > 2 ? words[2] : "";
        // The occurrence number for click and hover: "click Card 2" targets the second active Card
        // on screen. A missing or non-numeric rest counts as 1.
        int n = int.TryParse(rest, out int parsed) ? parsed : 1;
        if (verb == "click" || verb == "hover")
        {
            GameObject target = Find(name, n);
            if (target == null)
            {
                Console.WriteLine("no active object named " + name);
                return;
            }
            MoveTo(target);
            if (verb == "click")
            {
                // Down, then click, delivered only to the target's own handlers; Send does not
                // pass them on to its parents.
                Engine.Send<IPointerDownHandler>(target, (h, e) => h.OnPointerDown(e));
                Engine.Send<IPointerClickHandler>(target, (h, e) => h.OnPointerClick(e));
            }
        }
        else if (verb == "rightclick")
        {
            // Frame clears held buttons and pressed keys at its end, so a script that polls in
            // Update sees them during exactly this one frame.
            Engine.HoldMouseButton(1);
            Engine.Frame();
        }
        else if (verb == "key" && Enum.TryParse(name, out KeyCode key))
        {
            // The same one-frame window applies here. A key name that is not a KeyCode member
            // falls through to "unknown command".
            Engine.PressKey(key);
            Engine.Frame();
        }
        else if (verb == "wait")
        {
            float seconds = float.Parse(name, CultureInfo.InvariantCulture);
            // Runs whole frames of Engine.FrameTime, so "wait 1" runs about 50 of them. The
            // invariant culture makes the decimal separator a dot in any locale.
            for (float t = 0; t < seconds && !Engine.QuitRequested; t += Engine.FrameTime)
            {
                Engine.Frame();
            }
        }
        else if (verb == "select" && Find(name, 1)?.GetComponent<TMP_Dropdown>() is TMP_Dropdown dropdown)
        {
            // The third word is the option index, written straight into value; if it is missing,
            // int.Parse throws.
            dropdown.value = int.Parse(rest);
        }
        else if (verb == "type" && Find(name, 1)?.GetComponent<TMP_InputField>() is TMP_InputField field)
        {
            Type(field, rest);
        }
        else
        {
            Console.WriteLine("unknown command: " + command.Trim());
            return;
        }
        Settle();
    }

    // Character by character, as the input field hands each one to its validator.
    private static void Type(TMP_InputField field, string text)
    {
        // Without a validator, each character is appended as typed. With one, the validator gets
        // the current text and a caret at its end, and only what it writes back into current
        // reaches the field. Its returned char is unused, and an exception caught by Engine.Run
        // drops just that character.
        foreach (char ch in text)
        {
            if (field.inputValidator == null)
            {
                field.text += ch;
                continue;
            }
            string current = field.text;
            int pos = current.Length;
            Engine.Run(() => field.inputValidator.Validate(ref current, ref pos, ch));
            field.text = current;
        }
    }

    private static void MoveTo(GameObject target)
    {
        // A repeated hover over the same object sends nothing. Otherwise the old object gets the
        // exit event (Send ignores null), and the mouse moves to the target's world position,
        // which Arrow reads.
        if (hovered != target)
        {
            Engine.Send<IPointerExitHandler>(hovered, (h, e) => h.OnPointerExit(e));
            hovered = target;
            Input.mousePosition = target.transform.position;
            Engine.Send<IPointerEnterHandler>(target, (h, e) => h.OnPointerEnter(e));
        }
    }

    private static void Settle()
    {
        // Always runs at least one frame, then more while Engine.Busy, until MaxFrames or a quit.
        // This way a scene loaded during a command gets its Start calls before the screen prints.
        for (int frames = 0; frames == 0 || (Engine.Busy && frames < MaxFrames && !Engine.QuitRequested); frames++)
        {
            Engine.Frame();
        }
    }

    /// <summary>The n-th active object (from 1) of that name, in screen order; "(Clone)" is ignored.</summary>
    public static GameObject Find(string name, int n = 1)
    {
        foreach (GameObject go in Shown())
        {
            // Counts n down across matches, so n = 2 skips the first. An n of 0 or less never
            // reaches 0 and gives null. "(Clone)" is stripped first, so an instantiated Card
            // matches "Card".
            if (go.name.Replace("(Clone)", "") == name && --n == 0)
            {
                return go;
            }
        }
        return null;
    }

    private static IEnumerable<GameObject> Shown()
    {
        // Depth-first in hierarchy order: roots and children are pushed in reverse so they pop in
        // order. An inactive object is skipped with its whole subtree, and Engine.Roots leaves
        // prefabs out.
        Stack<Transform> stack = new Stack<Transform>();
        List<GameObject> roots = Engine.Roots();
        for (int i = roots.Count - 1; i >= 0; i--)
        {
            stack.Push(roots[i].transform);
        }
        while (stack.Count > 0)
        {
            Transform t = stack.Pop();
            if (!t.gameObject.activeSelf)
            {
                continue;
            }
            yield return t.gameObject;
            for (int i = t.childCount - 1; i >= 0; i--)
            {
                stack.Push(t.GetChild(i));
            }
        }
    }

    /// <summary>The active objects, indented by hierarchy, each with its text, fill, value, position or scale.</summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder();
        foreach (GameObject go in Shown())
        {
            int depth = 0;
            for (Transform t = go.transform.parent; t != null; t = t.parent)
            {
                depth++;
            }
            screen.Append(new string(' ', depth * 2)).Append(go.name.Replace("(Clone)", ""));
            // Takes the first text found among Text, TextMeshProUGUI and TMP_InputField. Newlines
            // print as backslash-n, so each object stays on one line.
            string text = go.GetComponent<Text>()?.text ?? go.GetComponent<TextMeshProUGUI>()?.text ?? go.GetComponent<TMP_InputField>()?.text;
            if (text != null)
            {
                screen.Append(" \"").Append(text.Replace("\n", "\\n")).Append('"');
            }
            Image image = go.GetComponent<Image>();
            // Only an image whose sprite is null prints its fill, with at most two decimals: 1/3
            // prints as 0.33, and 1 as 1.
            if (image != null && image.sprite == null)
            {
                screen.Append(" fill=").Append(image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture));
            }
            if (go.GetComponent<TMP_Dropdown>() is TMP_Dropdown dropdown)
            {
                screen.Append(" value=").Append(dropdown.value);
            }
            Vector3 p = go.transform.localPosition;
            // Compared exactly, so any nonzero local offset prints; z is not shown.
            if (p != new Vector3(0, 0, 0))
            {
                screen.Append(" at ").Append(Round(p.x)).Append(',').Append(Round(p.y));
            }
            Vector3 s = go.transform.localScale;
            if (s != Vector3.one)
            {
                screen.Append(" scale ").Append(Round(s.x)).Append(',').Append(Round(s.y));
            }
            screen.Append('\n');
        }
        return screen.ToString();
    }

    private static string Round(float v)
    {
        // One decimal, invariant culture: 1.24 prints as 1.2, and -300 as -300.
        return Math.Round(v, 1).ToString(CultureInfo.InvariantCulture);
    }
}
