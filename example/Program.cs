// The start: plays Unity's part for the game's scripts. It builds the scenes, loads "loading",
// runs frames and reads typed lines from standard input:
//   <object> <method or field> [args]   calls that public method (or sets that field) on the named
//                                        active object or one of its components, then runs a frame
//   click <object> / hover <object>      clicks a Button or Toggle / points at a star
//   wait <seconds>, axis <name> <value>, press <button>, release <button>, show
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CnControls;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Length of one simulated frame; a "wait 1" command runs 1 / 0.1 = 10 frames.
    /// </summary>
    const float FrameSeconds = 0.1f;

    public static void Main(string[] args)
    {
        // An optional first argument replaces the sheet address that the scenes read.
        if (args.Length > 0)
            Scenes.SheetUrl = args[0];
        Advertisement.ready = true;
        Scenes.Register();
        SceneManager.LoadScene("loading");
        // Runs one second of frames so the loading scene starts and can move on before any typed
        // line is read.
        Run("wait 1");
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    public static void Run(string line)
    {
        // Doubled spaces are ignored, so an argument can never contain a space.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // A blank line does nothing and runs no frame.
            if (words.Length == 0)
                return;
            switch (words[0])
            {
                case "wait":
                    // The seconds are rounded to whole frames: "wait 0.3" gives 3 frames and "wait
                    // 0.04" gives 0. "wait" and "show" return without the extra frame that every
                    // other command runs below.
                    for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameSeconds); i > 0; i--)
                        Host.Frame(FrameSeconds);
                    return;
                case "show":
                    Show();
                    return;
                // A missing word makes the indexing throw, and the catch below prints it as an
                // error.
                case "axis": CnInputManager.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture)); break;
                case "press": CnInputManager.Press(words[1]); break;
                case "release": CnInputManager.Release(words[1]); break;
                case "click": Host.Click(Find(words[1])); break;
                case "hover": Host.Hover(Find(words[1])); break;
                default: Call(Find(words[0]), words[1], words.Skip(2).ToArray()); break;
            }
            Host.Frame(FrameSeconds);
        }
        catch (Exception e)
        {
            // Reflection wraps an exception thrown by the called game code, so the inner exception
            // is printed whole, while other failures print only their message.
            Console.WriteLine("Error: " + (e is TargetInvocationException ? e.InnerException : e.Message));
        }
    }

    /// <summary>
    /// A name that matches no object becomes an error naming it, instead of a null passed on to the
    /// command.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    static void Call(GameObject target, string member, string[] args)
    {
        // The object itself is tried first, then its components in order, and the first receiver
        // that matches takes the call.
        foreach (object receiver in new object[] { target }.Concat(target.GetComponents<Component>()))
        {
            // Only the parameter count is matched, so among overloads with the same count the
            // first one that GetMethods returns wins. A method also wins over a field of the same
            // name on that receiver.
            MethodInfo method = receiver.GetType().GetMethods().FirstOrDefault(m => m.Name == member && m.GetParameters().Length == args.Length);
            FieldInfo field = receiver.GetType().GetField(member);
            if (method != null)
                method.Invoke(receiver, method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray());
            else if (field != null && args.Length == 1)
                field.SetValue(receiver, Convert(args[0], field.FieldType));
            else
                continue;
            // After a successful call or set, the receivers further on are never tried.
            return;
        }
        throw new ArgumentException("no " + member + " with " + args.Length + " arguments on " + target.name);
    }

    /// <summary>
    /// Enums are parsed by member name and other types with the invariant culture, so "0.5" reads
    /// as a float on any system locale.
    /// </summary>
    static object Convert(string text, Type type) => type.IsEnum ? Enum.Parse(type, text) : System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);

    // Prints each active object with its text, fill amount, toggle state and renderer.
    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        // Host.Objects holds only objects active in the hierarchy, so inactive ones are never
        // printed.
        foreach (GameObject shown in Host.Objects)
        {
            List<string> parts = new List<string> { shown.name };
            Text text = shown.GetComponent<Text>();
            if (text != null)
                parts.Add("\"" + text.text + "\"");
            Image image = shown.GetComponent<Image>();
            if (image != null)
                parts.Add("fill " + image.fillAmount.ToString(CultureInfo.InvariantCulture));
            Toggle toggle = shown.GetComponent<Toggle>();
            if (toggle != null)
                parts.Add(toggle.isOn ? "on" : "off");
            Renderer renderer = shown.GetComponent<Renderer>();
            // A null material prints as "none", and a texture's name follows its material's name
            // after a slash.
            if (renderer != null)
                parts.Add((renderer.enabled ? "shown [" : "hidden [") + string.Join(", ", renderer.materials.Select(m =>
                    m == null ? "none" : m.mainTexture == null ? m.name : m.name + "/" + m.mainTexture.name)) + "]");
            Console.WriteLine("  " + string.Join(" ", parts));
        }
    }
}
