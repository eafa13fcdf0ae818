using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>The start: does the host's part, from the scenes to the player's commands.</summary>
public static class Program
{
    const float FrameLength = 1f / 60f;

    public static void Main()
    {
        RegisterScenes();
        Host.Launch();
        BEvents.Instance.StartApp();
        Host.Frame(FrameLength);
        Console.WriteLine(Screen());
        string line;
        while (Host.Running && (line = Console.ReadLine()) != null)
        {
            Command(line);
            if (Host.Running)
                Console.WriteLine(Screen());
        }
        Application.Quit();
    }

    /// <summary>Scene 0 "Menu" and scene 1 "Game", in build order.</summary>
    public static void RegisterScenes()
    {
        Host.Scenes.Clear();
        Host.Scenes.Add(("Menu", BuildMenu));
        Host.Scenes.Add(("Game", BuildGame));
    }

    static void BuildMenu()
    {
        new GameObject("Logics").AddComponent<CruiserGameLogics>();

        UIState start = new GameObject("Start").AddComponent<UIState>();
        UIState stages = new GameObject("Stages").AddComponent<UIState>();
        start.NextState = stages;
        stages.gameObject.SetActive(false);

        CruiserGameLogicsSetup setup = new GameObject("Setup").AddComponent<CruiserGameLogicsSetup>();
        setup.FirstStartButton = MakeButton("Play", start.GoToNextState, start.transform);
        setup.Level1Button = MakeButton("Stage1", null, stages.transform);
        setup.Level2Button = MakeButton("Stage2", null, stages.transform);
        setup.Level3Button = MakeButton("Stage3", null, stages.transform);

        GameObject scores = new GameObject("Scores");
        scores.AddComponent<Text>();
        scores.AddComponent<ScoresText>();
        MakeButton("Quit", () => BEvents.Instance.CloseApp());
    }

    static void BuildGame()
    {
        GameObject ground = new GameObject("Ground");
        ground.AddComponent<Renderer>();
        location road = ground.AddComponent<location>();

        GameObject car = new GameObject("Hero");
        car.AddComponent<Rigidbody>();
        car.AddComponent<BoxCollider>();
        car.AddComponent<AudioSource>();
        car.AddComponent<VignetteAndChromaticAberration>();
        Hero hero = car.AddComponent<Hero>();
        hero.coin_sound = new AudioClip { name = "coin" };

        new GameObject("Timer").AddComponent<Text>().text = "00.0";
        new GameObject("coins").AddComponent<Text>().text = "0";

        GameObject intro = new GameObject("Stage");
        CruiserGameLogicsLoader loader = intro.AddComponent<CruiserGameLogicsLoader>();
        loader.mesh = intro.AddComponent<TextMesh>();
        loader.Actor = road;

        mobs spawner = new GameObject("Spawner").AddComponent<mobs>();
        spawner.spawn = new GameObject("SpawnPoint");
        spawner.spawn.transform.position = new Vector3(0, 0, 30);
        spawner.mob_01 = MakePrefab("mob_01", 9);
        spawner.mob_02 = MakePrefab("mob_02", 9);
        spawner.coin = MakePrefab("coin", 11);
        spawner.coin.AddComponent<BonusRotator>().speedRotate = 5;

        new GameObject("Arrows").AddComponent<MobileInput>().Controlled = hero;

        MakeButton("Pause", () => BEvents.Instance.Pause());
        MakeButton("Resume", () => BEvents.Instance.Resume());
        MakeButton("Restart", () => BEvents.Instance.ReloadScene());
        Button retry = MakeButton("Retry", null);
        retry.onClick.AddListener(retry.gameObject.AddComponent<loader>().load);
        MakeButton("Menu", () => BEvents.Instance.LoadMenu());
    }

    static Button MakeButton(string name, Action click, Transform parent = null)
    {
        GameObject obj = new GameObject(name);
        obj.transform.parent = parent;
        Button button = obj.AddComponent<Button>();
        if (click != null)
            button.onClick.AddListener(click);
        return button;
    }

    /// <summary>Prefabs are kept as inactive objects.</summary>
    static GameObject MakePrefab(string name, int layer)
    {
        GameObject prefab = new GameObject(name) { layer = layer };
        prefab.AddComponent<mobsMove>();
        prefab.AddComponent<BoxCollider>();
        prefab.SetActive(false);
        return prefab;
    }

    /// <summary>Carries out one command of the player's, then runs its frames.</summary>
    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        bool hasNumber = float.TryParse(words.Length == 2 ? words[1] : "", NumberStyles.Float, CultureInfo.InvariantCulture, out float number);
        Button button = words.Length == 2 ? GameObject.Find(words[1])?.GetComponent<Button>() : null;
        MobileInput arrows = GameObject.Find("Arrows")?.GetComponent<MobileInput>();
        int frames = 1;

        if (verb == "click" && button != null && button.interactable)
            button.Click();
        else if (verb == "left" && arrows != null)
            arrows.Left();
        else if (verb == "right" && arrows != null)
            arrows.Right();
        else if (verb == "release" && arrows != null)
            arrows.Stop();
        else if (verb == "key" && hasNumber)
            Input.SetAxis("Horizontal", number);
        else if (verb == "wait" && hasNumber)
            frames = (int)Math.Round(number / FrameLength);
        else if (verb == "quit")
            Application.Quit();
        else
            Console.WriteLine("Not known here: " + line);

        for (int i = 0; i < frames && Host.Running; i++)
            Host.Frame(FrameLength);
    }

    /// <summary>Each visible text, each clickable button, and where the car, obstacles and coins are.</summary>
    public static string Screen()
    {
        List<string> lines = new() { "== " + Application.loadedLevelName };
        List<string> buttons = new();
        foreach (GameObject obj in Host.Objects.Where(o => o.activeInHierarchy))
        {
            if (obj.GetComponent<Text>() is Text text)
                lines.Add(obj.name + ": " + text.text);
            if (obj.GetComponent<TextMesh>() is TextMesh mesh)
                lines.Add(mesh.text);
            if (obj.GetComponent<Button>() is Button button && button.interactable)
                buttons.Add(obj.name);
            if (obj.GetComponent<Hero>() != null)
                lines.Add("car " + obj.transform.position);
            if (obj.GetComponent<mobsMove>() != null)
                lines.Add(obj.name + " " + obj.transform.position);
        }
        lines.Add("buttons: " + string.Join(" ", buttons));
        return string.Join(Environment.NewLine, lines);
    }
}
