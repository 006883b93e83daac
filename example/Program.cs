// The host: it does the engine's part for the game screen. It builds the screen's objects as the
// editor's scene would hold them, runs its frames at 60 a second and turns typed lines into taps.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>The screen's level index: the level one below it exists.</summary>
    const int screenLevel = 1;
    const float frame = 1f / 60;

    /// <summary>The dialogs, windows, pause button and shop bars, hidden until the screen shows them.</summary>
    static readonly string[] hiddenAtStart =
    {
        "SaveMeDialogue", "ShopHome", "moneyCanvas", "topRunWindow", "pauseDialogue", "getFreeCoinsDia",
        "noInternetnoCoins", "GameOverScreenPrefab", "pausebtn", "CoinshopBars", "ShopShoeBars", "ShopMagnetBars", "ShopJetPackBars",
    };

    static GamePlayGUI screen;

    /// <summary>
    /// Builds the screen: GamePlayGUI, Game and SaveMe on one object, an object named after each of
    /// GamePlayGUI's public GameObject, GameObject[] and TextMesh fields, the UFO and the player.
    /// </summary>
    public static GamePlayGUI BuildScreen()
    {
        Application.loadedLevel = screenLevel;
        var holder = new GameObject("GamePlayGUI");
        holder.AddComponent<Game>();
        holder.AddComponent<SaveMe>();
        var gui = holder.AddComponent<GamePlayGUI>();
        foreach (var field in typeof(GamePlayGUI).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            bool shown = !hiddenAtStart.Contains(field.Name);
            if (field.FieldType == typeof(GameObject))
                field.SetValue(gui, MakeObject(field.Name, shown));
            else if (field.FieldType == typeof(TextMesh))
                field.SetValue(gui, MakeObject(field.Name, shown).AddComponent<TextMesh>());
            else if (field.FieldType == typeof(GameObject[]))   // five, the shop's levels, covers every index
                field.SetValue(gui, Enumerable.Range(0, 5).Select(i => MakeObject(field.Name + "[" + i + "]", shown)).ToArray());
        }
        foreach (var button in gui.ClickAdButton.Append(gui.activeSaveMeButton))
            button.AddComponent<BoxCollider>();
        new GameObject("UFO").AddComponent<AICheckingUFO>().enabled = false;
        var model = new GameObject("playerFBX");
        model.AddComponent<Animator>();
        new GameObject("Player").AddComponent<PlayerScript>().playerFBX = new[] { model };
        return gui;
    }

    static GameObject MakeObject(string name, bool shown)
    {
        var made = new GameObject(name);
        made.SetActive(shown);
        return made;
    }

    static void Main()
    {
        Engine.LevelLoaded += level =>
        {
            Console.WriteLine("level " + level + " loaded");
            screen = level.Equals(screenLevel) ? BuildScreen() : null;
        };
        screen = BuildScreen();
        Run(1, Shown());
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            var before = Shown();
            int frames = Do(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
            if (frames < 0) Console.WriteLine("not known: " + line);
            else Run(frames, before);
        }
        Engine.Quit();
    }

    /// <summary>Carries out a typed line and gives the frames to run after it, or -1 for a line not known.</summary>
    static int Do(string[] words)
    {
        if (words.Length == 0) return -1;
        float number = 0;
        bool numbered = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        if (words[0] == "wait" && numbered) return (int)Math.Round(number * 60);
        if (words[0] == "z" && numbered) PlayerScript.instance.transform.position = new Vector3(0, 0, number);
        else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], true, out KeyCode key)) Input.held.Add(key);
        else if (words.Length > 1) return -1;
        else if (words[0] == "diamond") SaveMe.instance.diamondBtnPressed = true;
        else if (typeof(GamePlayGUI).GetMethod(words[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return -1;
        else if (screen == null) Console.WriteLine("the game screen is not loaded");
        else screen.gameObject.SendMessage(words[0]);
        return 1;
    }

    static Dictionary<GameObject, bool> Shown()
    {
        return Engine.objects.ToDictionary(o => o, o => o.activeSelf);
    }

    /// <summary>Runs the frames, then prints each shown text and the objects shown or hidden since before.</summary>
    static void Run(int frames, Dictionary<GameObject, bool> before)
    {
        for (int i = 0; i < frames; i++) Engine.RunFrame(frame);
        Input.held.Clear();
        var texts = Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<TextMesh>()).Where(t => t != null);
        Console.WriteLine(string.Join("  ", texts.Select(t => t.gameObject.name + "=" + t.text)));
        foreach (bool shown in new[] { true, false })
        {
            var changed = Engine.objects.Where(o => o.activeSelf == shown && before.TryGetValue(o, out var was) && was != shown).Select(o => o.name).ToList();
            if (changed.Count > 0) Console.WriteLine((shown ? "shown: " : "hidden: ") + string.Join(" ", changed));
        }
    }
}
