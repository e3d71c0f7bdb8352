using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: registers the scene builders, loads the logo scene and runs frames, reading one
/// command a line: hold S, wait S, click NAME [N], slide NAME VALUE, key K, quit. After each
/// command it prints the active UI texts that changed.
/// </summary>
public static class Program
{
    const float Frame = 1f / 60f;
    static readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();

    public static void Main(string[] args)
    {
        // As in Unity, an exception inside a script is logged and the frame goes on.
        Loop.ThrowExceptions = false;
        Scenes.Register();
        SceneManager.LoadScene(Scenes.Logo);
        Loop.Run(0.1f, Frame);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string arg = words.Length > 1 ? words[1] : "";
            try
            {
                if (!Run(words[0], arg)) break;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Exception: " + ex);
            }
            PrintTexts();
        }
    }

    /// <summary>Runs one command; false for quit.</summary>
    public static bool Run(string command, string arg)
    {
        switch (command)
        {
            case "hold":
                Input.SetTouch(TouchPhase.Began, Vector2.zero);
                Scenes.GoDown?.Invoke();
                Loop.Run(Seconds(arg), Frame);
                Input.SetTouch(TouchPhase.Ended, Vector2.zero);
                Loop.Step(Frame);
                break;
            case "wait":
                Loop.Run(Seconds(arg), Frame);
                break;
            case "click":
                // NAME N: the Nth active button of that name, where several share it.
                string[] which = arg.Split(' ');
                int n = which.Length > 1 && int.TryParse(which[1], out n) ? n : 1;
                Button button = UnityEngine.Object.FindObjectsOfType<Button>().Where(b => b.name == which[0] && b.isActiveAndEnabled).Skip(n - 1).FirstOrDefault();
                if (button == null) Console.WriteLine("no active button " + arg);
                else button.Click();
                Loop.Step(Frame);
                break;
            case "slide":
                string[] set = arg.Split(' ');
                Slider slider = UnityEngine.Object.FindObjectsOfType<Slider>().FirstOrDefault(x => x.name == set[0]);
                if (slider == null || set.Length < 2) Console.WriteLine("no active slider " + arg);
                else slider.value = Seconds(set[1]);
                Loop.Step(Frame);
                break;
            case "key":
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), arg, true);
                Input.Press(key);
                Loop.Step(Frame);
                Input.Press(key, false);
                Loop.Step(Frame);
                break;
            case "quit":
                Loop.SendToAll("OnApplicationQuit");
                return false;
            case "":
                break;
            default:
                Console.WriteLine("commands: hold S, wait S, click NAME [N], slide NAME VALUE, key K, quit");
                break;
        }
        return true;
    }

    static float Seconds(string arg)
    {
        float s;
        return float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out s) ? s : 1f;
    }

    static void PrintTexts()
    {
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            string before;
            if (string.IsNullOrEmpty(t.text) || (shown.TryGetValue(t, out before) && before == t.text)) continue;
            shown[t] = t.text;
            Console.WriteLine(t.name + ": " + t.text);
        }
    }
}
