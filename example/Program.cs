// The start: does the engine's part and no more. It makes the scene's root object, runs frames and
// reads lines from standard input:
//   type <field> <text>   sets the text of the active InputField of that name
//   click <object>        clicks the Button of the active object of that name (cards are named 1 to 54)
//   wait <seconds>        runs frames for that long
// After each line it prints each open panel with its active objects, their texts and positions.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        BlockingCollection<string> lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        CreateScene();
        Settle();
        Print();
        while (!lines.IsCompleted)
        {
            if (!lines.TryTake(out string line, 10)) { Host.Frame(); continue; }
            Console.WriteLine("> " + line);
            Do(line);
            Print();
        }
        Host.Quit();
        Settle();
    }

    /// <summary>The scene's one root object, as the engine loads it.</summary>
    public static GameObject CreateScene()
    {
        Host.Reset();
        GameObject root = new GameObject();
        root.name = "Root";
        root.AddComponent<CoroutineHelper>();
        root.AddComponent<UserInfo>();
        root.AddComponent<CardPool>();
        root.AddComponent<GlobalContextView>();
        return root;
    }

    /// <summary>Carries out one line, then runs frames until no request is in flight.</summary>
    public static void Do(string line)
    {
        string[] words = line.Split(' ', 3);
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        if (words[0] == "wait")
            Frames(double.Parse(words[1], CultureInfo.InvariantCulture));
        else if (target == null)
            Console.WriteLine("nothing active is named " + (words.Length > 1 ? words[1] : ""));
        else if (words[0] == "type")
            target.GetComponent<InputField>().text = words.Length > 2 ? words[2] : "";
        else if (words[0] == "click")
            target.GetComponent<Button>().onClick.Invoke();
        Settle();
    }

    public static void Frames(double seconds)
    {
        double end = Host.time + seconds;
        do
        {
            Host.Frame();
            Thread.Sleep(10);
        } while (Host.time < end);
    }

    public static void Settle()
    {
        double end = Host.time + 10;
        Frames(0.3);
        while (Host.Busy && Host.time < end) Frames(0);
        Frames(0.05);
    }

    /// <summary>The open panels: active root objects that hold a view.</summary>
    public static IEnumerable<GameObject> OpenPanels() =>
        Host.liveObjects.Where(o => o.transform.parent == null && o.activeInHierarchy && o.GetComponent<View>() != null);

    public static void Print()
    {
        foreach (GameObject panel in OpenPanels())
            Print(panel.transform, "");
        Console.WriteLine();
    }

    private static void Print(Transform item, string indent)
    {
        Text text = item.GetComponent<Text>();
        InputField input = item.GetComponent<InputField>();
        Console.WriteLine(FormattableString.Invariant($"{indent}{item.name}{(text != null ? " \"" + text.text + "\"" : "")}{(input != null ? " [" + input.text + "]" : "")} ({item.localPosition.x}, {item.localPosition.y})"));
        foreach (Transform child in item.GetComponentsInChildren<Transform>(false).Where(c => c.parent == item))
            Print(child, indent + "  ");
    }
}
