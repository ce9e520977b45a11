// The host's part of the engine (stand-in for the Unity player and the editor's scene): builds the
// scene the game starts from, runs the frames and taps buttons. Prints what the screen shows, as
// the renderer's stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scene
{
    static bool authored;

    // A fresh scene: the Canvas, and under it the UIManager, AdManager, MusicManager and the
    // real-name panel. UIManager.Start opens StartUI on the first frame.
    public static void Build()
    {
        Engine.Reset();
        if (!authored)
        {
            Prefabs.Author();
            authored = true;
        }
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        foreach (string name in new[] { "UIManager", "AdManager", "MusicManager", "RealNameMgr" })
        {
            GameObject g = Object.Instantiate((GameObject)Resources.Load(name));
            g.name = name;
            g.transform.parent = canvas.transform;
        }
    }

    public static void Run(float seconds, float deltaTime = 0.02f)
    {
        for (float t = 0; t < seconds - 0.0001f; t += deltaTime)
        {
            Engine.Frame(deltaTime);
        }
    }

    // The first live, active Button with that object name.
    public static Button FindButton(string name)
    {
        GameObject canvas = GameObject.Find("Canvas");
        foreach (Button b in canvas.GetComponentsInChildren<Button>())
        {
            if (b.gameObject.name == name && b.gameObject.activeInHierarchy && b.enabled)
            {
                return b;
            }
        }
        return null;
    }

    public static string Show()
    {
        List<string> lines = new List<string> { "[" + UIManager.Instance.CurrentUI + "]" };
        foreach (Text text in GameObject.Find("Canvas").GetComponentsInChildren<Text>())
        {
            if (text.gameObject.activeInHierarchy && text.text.Length > 0)
            {
                lines.Add("  " + text.gameObject.name + ": " + text.text);
            }
        }
        return string.Join(Environment.NewLine, lines);
    }
}
