// The start: does the Unity player's part. It builds each scene's objects as its scene file would,
// runs the frames, and reads one command a line from standard input (see README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// The scenes' arrays and lists, by field name, and how many entries each holds.
    /// </summary>
    static readonly Dictionary<string, int> counts = new Dictionary<string, int>
    {
        { "carRoom", 5 }, { "CarsToEnable", 5 }, { "LevelsToiteract", 20 }, { "LevelsToEnable", 20 },
        { "ObjEnableDisable", 3 }, { "ContAndrewardVideoButton", 3 }, { "LivesText", 2 }, { "lives", 2 },
    };

    /// <summary>
    /// The fields whose objects a scene starts with switched off.
    /// </summary>
    static readonly string[] off =
    {
        "ShowRoom", "ShowroomPanel", "LevelsPanel", "ExitPanel", "WatchVideoPanel", "Lock", "Loading", "tip", "carRoom",
        "GamePausePanel", "GameCompletePanel", "GameFailPanel", "tutorial", "loading", "RGear", "Reverse",
        "LevelsToEnable", "CarsToEnable",
    };

    public static void Main()
    {
        Launch();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
        if (!Engine.quit) Application.Quit();
    }

    public static void Launch()
    {
        Engine.Scenes = new[] { "GamePlay", "MainMenu" };
        Engine.Build = Build;
        Engine.quit = false;
        PlayerPrefs.Load();
        Engine.Load("MainMenu");
        Engine.Frame();
    }

    /// <summary>
    /// Runs one command, then one frame, or as many as a wait takes.
    /// </summary>
    public static void Command(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : null;
        int frames = 1;
        try
        {
            switch (words[0])
            {
                case "": return;
                case "escape": Input.pressed = KeyCode.Escape; break;
                case "wait": frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Engine.Step); break;
                case "level":
                    MenuUserInterface menu = UnityEngine.Object.FindObjectOfType<MenuUserInterface>();
                    int n = int.Parse(arg);
                    if (menu && menu.LevelsToiteract[n - 1].interactable) menu.LevelToSelect(n);
                    break;
                case "trigger": Touch(arg, "OnTriggerEnter"); break;
                case "collide": Touch(arg, "OnCollisionEnter"); break;
                default: Click(words[0], arg); break;
            }
        }
        catch (Exception e)
        {
            Engine.Report(e);
        }
        for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
    }

    /// <summary>
    /// A button's OnClick: the first script of the scene with that public method.
    /// </summary>
    static void Click(string method, string arg)
    {
        foreach (MonoBehaviour b in Engine.Behaviours())
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (m == null) continue;
            ParameterInfo[] p = m.GetParameters();
            Engine.Call(b, m, p.Length == 0 ? null : new[] { Convert.ChangeType(arg, p[0].ParameterType) });
            return;
        }
        Console.WriteLine("no button " + method);
    }

    /// <summary>
    /// The active car drives into the object with this tag; both objects' scripts hear of it.
    /// </summary>
    static void Touch(string tag, string message)
    {
        GameObject car = GameObject.FindGameObjectWithTag("Ourplayer"), other = GameObject.FindGameObjectWithTag(tag);
        object With(GameObject o) => message == "OnTriggerEnter" ? o.GetComponent<Collider>() : new Collision { gameObject = o };
        car.SendMessage(message, With(other));
        other.SendMessage(message, With(car));
    }

    static void Build(string scene)
    {
        if (scene == "MainMenu")
        {
            MenuUserInterface menu = Fill(new GameObject("MenuUserInterface").AddComponent<MenuUserInterface>());
            menu.carRoom[0].SetActive(true);
            foreach (Button b in menu.LevelsToiteract) b.interactable = false;
            Children(menu.WatchVideoPanel, true);
            return;
        }
        GameDesign design = Fill(new GameObject("GameDesign").AddComponent<GameDesign>());
        Fill(new GameObject("GamePlayGUI").AddComponent<GamePlayGUI>());
        Children(design.GameFailPanel, true);
        foreach (GameObject car in design.CarsToEnable)
        {
            car.tag = "Ourplayer";
            car.layer = 2;
            car.AddComponent<BoxCollider>();
            car.AddComponent<RCCCarControllerV2>();
            Fill(car.AddComponent<Obstacles>()).Scripts = design.gameObject;
        }
        Children(Tagged("mar"), false);
        Tagged("finish");
        Tagged("checkpoint").transform.position = new Vector3(12, 0, 240);
        GameObject obstacle = Tagged("obstacle");
        obstacle.AddComponent<Renderer>().material = new Material { name = "obstacle" };
        obstacle.AddComponent<Animator>();
        Tagged("hurdle").AddComponent<Hurdle>();
    }

    /// <summary>
    /// Fills a script's public fields with objects named after them, as the scene file links them.
    /// </summary>
    static T Fill<T>(T script) where T : MonoBehaviour
    {
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            if (counts.TryGetValue(f.Name, out int n))
            {
                Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.GetGenericArguments()[0];
                IList items = f.FieldType.IsArray ? Array.CreateInstance(type, n) : (IList)Activator.CreateInstance(f.FieldType);
                for (int i = 0; i < n; i++)
                {
                    object item = Make(type, f.Name, f.Name + "[" + i + "]");
                    if (f.FieldType.IsArray) items[i] = item;
                    else items.Add(item);
                }
                f.SetValue(script, items);
            }
            else if (Make(f.FieldType, f.Name, f.Name) is object item) f.SetValue(script, item);
        }
        return script;
    }

    static object Make(Type type, string field, string name)
    {
        if (type == typeof(Material)) return new Material { name = name };
        if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) return null;
        GameObject o = new GameObject(name);
        o.SetActive(!off.Contains(field));
        return type == typeof(GameObject) ? o : o.AddComponent(type);
    }

    /// <summary>
    /// Two children, only the first or only the second switched on.
    /// </summary>
    static void Children(GameObject parent, bool firstOn)
    {
        for (int i = 0; i < 2; i++)
        {
            GameObject child = new GameObject(parent.name + "/" + i);
            child.transform.SetParent(parent.transform);
            child.SetActive(firstOn == (i == 0));
        }
    }

    static GameObject Tagged(string tag)
    {
        GameObject o = new GameObject(tag) { tag = tag };
        o.AddComponent<BoxCollider>();
        return o;
    }
}
