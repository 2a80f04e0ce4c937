using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads the scene, then turns each line of standard input into the user's
/// action and runs frames until the coroutines are done. A dialog reads its answer from the next line.
/// </summary>
public static class Program
{
    private static readonly string[] Hidden = { "pivot", "anchorMin", "anchorMax", "rect", "localRotation", "childCount", "position", "rotation", "lossyScale", "enabled", "isActiveAndEnabled", "interactable" };

    private static DpScene scene;

    public static void Main(string[] args)
    {
        Application.persistentDataPath = args.Length > 0 ? Path.GetFullPath(args[0]) : Application.persistentDataPath;
        Directory.CreateDirectory(Application.persistentDataPath);
        Console.WriteLine("Data folder: " + Application.persistentDataPath);
        scene = new DpScene();
        scene.Root.SetActive(true);
        EngineLoop.RunUntilIdle();
        string line;
        while (!Application.isQuitting && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line.Trim().Split(' ', 3));
            }
            catch (Exception e) when (e is KeyNotFoundException || e is FormatException || e is IndexOutOfRangeException || e is InvalidOperationException)
            {
                Console.WriteLine("Cannot do that: " + e.Message);
            }
            EngineLoop.RunUntilIdle();
        }
    }

    private static void Run(string[] words)
    {
        switch (words[0])
        {
            case "click":
                scene.Click(words[1]);
                break;
            case "set":
                SetValue(scene[words[1]], words[2]);
                break;
            case "send":
                Send(scene[words[1]], words[2].Split(' '));
                break;
            case "wait":
                float end = Time.time + float.Parse(words[1], CultureInfo.InvariantCulture);
                while (Time.time < end)
                {
                    EngineLoop.RunFrame();
                }
                break;
            case "show":
                Show(scene[words[1]]);
                break;
            case "quit":
                Application.Quit();
                break;
            case "":
                break;
            default:
                Console.WriteLine("Actions: click NAME, set NAME VALUE, send NAME METHOD [ARG...], wait SECONDS, show NAME, quit");
                break;
        }
    }

    /// <summary>
    /// Typing counts as a key press, and moving a slider as holding the primary button, for one frame.
    /// </summary>
    private static void SetValue(GameObject target, string value)
    {
        if (target.GetComponent<Toggle>() is Toggle toggle)
        {
            toggle.isOn = value == "on";
        }
        else if (target.GetComponent<Slider>() is Slider slider)
        {
            slider.value = float.Parse(value, CultureInfo.InvariantCulture);
            Input.primaryButtonHeld = true;
        }
        else
        {
            target.GetComponent<InputField>().text = value;
            Input.anyKeyDown = true;
        }
        EngineLoop.RunFrame();
        Input.anyKeyDown = Input.primaryButtonHeld = false;
    }

    private static void Send(GameObject target, string[] words)
    {
        string[] args = words.Skip(1).ToArray();
        foreach (Component component in target.GetComponents<Component>())
        {
            foreach (MethodInfo method in component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(m => m.Name == words[0] && m.GetParameters().Length >= args.Length))
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (parameters.Skip(args.Length).Any(p => !p.HasDefaultValue) || !TryConvert(args, parameters, out object[] values))
                {
                    continue;
                }
                object result = method.Invoke(method.IsStatic ? null : component, values);
                if (result is IEnumerator routine)
                {
                    ((MonoBehaviour)component).StartCoroutine(routine);
                }
                else if (method.ReturnType != typeof(void))
                {
                    Console.WriteLine(words[0] + " returned: " + result);
                }
                return;
            }
        }
        Console.WriteLine("No method " + words[0] + " on " + target.name);
    }

    private static bool TryConvert(string[] args, ParameterInfo[] parameters, out object[] values)
    {
        values = parameters.Select(p => p.HasDefaultValue ? p.DefaultValue : null).ToArray();
        for (int i = 0; i < args.Length; i++)
        {
            Type type = parameters[i].ParameterType;
            if (typeof(Component).IsAssignableFrom(type))
            {
                values[i] = scene[args[i]].GetComponent(type);
            }
            else if (type == typeof(string) || type.IsPrimitive || type.IsEnum)
            {
                values[i] = type.IsEnum ? Enum.Parse(type, args[i]) : Convert.ChangeType(args[i], type, CultureInfo.InvariantCulture);
            }
            else
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Prints the object's state, the screen's stand-in: each component's readable values.
    /// </summary>
    private static void Show(GameObject target)
    {
        Console.WriteLine(target.name + (target.activeSelf ? " (active)" : " (inactive)"));
        foreach (Component component in target.GetComponents<Component>())
        {
            var values = component.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => !Hidden.Contains(p.Name) && p.DeclaringType != typeof(UnityEngine.Object) && p.GetIndexParameters().Length == 0)
                .Select(p => (p.Name, Value: p.GetValue(component)))
                .Where(p => p.Value is Texture || p.Value is string || p.Value is ValueType)
                .Select(p => p.Name + "=" + (p.Value is Texture texture ? texture.width + "x" + texture.height : p.Value));
            Console.WriteLine("  " + component.GetType().Name + ": " + string.Join(", ", values));
        }
    }
}
