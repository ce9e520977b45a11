using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game on Play's scene and plays it as a player does: taps are onClick while the button
// shows, drags put the finger where the item should go. The engine is static, so tests run one at
// a time, each on a fresh scene and fresh saves.
public static class Game
{
    public static void Start(int passLevel = 0)
    {
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7);
        Screen.SetResolution(720, 1280, false);
        PlayerPrefs.SetInt("PassLeveKey11", passLevel);
        Restart();
    }

    // The next launch: a fresh scene, the saves kept.
    public static void Restart()
    {
        Scene.Build();
        Scene.Run(0.1f);
    }

    public static void RunUntil(Func<bool> done, float seconds = 30, float deltaTime = 0.02f)
    {
        for (float t = 0; !done(); t += deltaTime)
        {
            Assert.True(t < seconds, "still waiting after " + seconds + " s");
            Engine.Frame(deltaTime);
        }
    }

    public static T Open<T>(UIScreenEnum screen) where T : UIBase
    {
        T ui = (T)UIManager.Instance.OpenUI(screen);
        Scene.Run(0.02f);
        return ui;
    }

    // Opens a level as StoryLvItem does and lets its Start run.
    public static T Level<T>(int id) where T : LevelBase
    {
        LevelUI ui = (LevelUI)UIManager.Instance.OpenUI(UIScreenEnum.LevelUI);
        ui.InitLevel(DataManager.Instance.GetLevelById(id));
        Scene.Run(0.02f);
        return ui.CenterLevel.GetComponentInChildren<T>();
    }

    public static void Times(int count, Action action)
    {
        for (int i = 0; i < count; i++)
        {
            action();
        }
    }

    public static void Tap(Button button)
    {
        Assert.True(button.gameObject.activeInHierarchy, button.name + " is not showing");
        button.onClick.Invoke();
    }

    public static void Tap(string name)
    {
        Button button = Scene.FindButton(name);
        Assert.NotNull(button);
        button.onClick.Invoke();
    }

    // The finger at a point of the canvas (its centre is 0, 0).
    public static void Finger(float x, float y)
    {
        Engine.Pointer = new Vector3(x + Screen.width / 2f, y + Screen.height / 2f, 0);
    }

    // The level ended on ResultUI, raising PassLevel from 0.
    public static void Won()
    {
        Assert.Equal(UIScreenEnum.ResultUI, Showing);
        Assert.Equal(1, Passed);
    }

    public static void Playing() => Assert.Equal(UIScreenEnum.LevelUI, Showing);

    // The level a restart put on a new LevelUI.
    public static T Reloaded<T>() where T : LevelBase => Current<LevelUI>().CenterLevel.GetComponentInChildren<T>();

    public static UIScreenEnum Showing => UIManager.Instance.CurrentUI;

    public static int Passed => LevelManager.Instance.PassLevel;

    public static T Current<T>() where T : UIBase => (T)UIManager.Instance.UIList[Showing];

    // The message showing, or null.
    public static string Error => GameObject.Find("ErrorObj(Clone)")?.GetComponent<Text>().text;
}
