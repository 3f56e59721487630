// The host's part, which the Unity scene and engine play in a game: it builds the scene,
// runs the frames, and passes each typed button word to the handler that the button calls.
using System;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    // The handlers that the scene's buttons name in their OnClick.
    static readonly string[] Buttons = { "playgame", "text1", "text2", "text3", "next", "menu", "exit", "yes", "no" };

    public static Script Scene()
    {
        var script = new GameObject().AddComponent<Script>();
        script.warperimage = Add<Image>();
        // Tests reach paths[24] at the last ending, so 25 sprites are needed; the names only label
        // the picture that Show prints.
        for (int step = 0; step < 25; step++)
            script.paths.Add(new Sprite { name = "step " + step + " (blank placeholder)" });
        script.text1x = Add<Text>();
        script.text2x = Add<Text>();
        script.text3x = Add<Text>();
        script.text1x2 = Add<Text>();
        script.text2x2 = Add<Text>();
        // Each cover gets a CanvasGroup because ShowCover and the tests read its alpha through
        // GetComponent, which would be null without it.
        script.textcover = Cover();
        script.textcover2 = Cover();
        script.main = Add<Canvas>();
        // Only main is switched on, so the main menu is what shows first.
        script.main.enabled = true;
        script.game = Add<Canvas>();
        script.surequit = Add<Canvas>();
        return script;
    }

    // Clicks the button, then runs one frame; a word that is no button does nothing and gives false.
    public static bool Press(Script script, string button, float deltaTime)
    {
        // Only listed names reach reflection; otherwise any other public method of Script could be
        // called, or a missing one would throw.
        if (Array.IndexOf(Buttons, button) < 0)
            return false;
        typeof(Script).GetMethod(button).Invoke(script, null);
        // The frame runs after the click, so its Update and any coroutines that are due see the
        // handler's changes.
        script.Frame(deltaTime);
        return true;
    }

    static void Main()
    {
        var script = Scene();
        var quit = false;
        // Application.Quit raises quitting, so this flag ends the loop after the press that quit.
        Application.quitting += () => quit = true;
        var clock = Stopwatch.StartNew();
        // A zero-length first frame runs Start before any word is read.
        script.Frame(0);
        Show(script);
        for (string line; !quit && (line = Console.ReadLine()) != null;)
        {
            // The frame's deltaTime is the real time since the last shown frame, so WaitForSeconds
            // coroutines resume while the user types.
            if (!Press(script, line.Trim(), (float)clock.Elapsed.TotalSeconds))
                Console.WriteLine("'" + line + "' is no button");
            else if (quit)
                Console.WriteLine("quit");
            else
            {
                // A word that is no button leaves the clock running, so its time counts toward the
                // next frame.
                clock.Restart();
                Show(script);
            }
        }
    }

    static T Add<T>() where T : Component, new() => new GameObject().AddComponent<T>();

    static RectTransform Cover()
    {
        var cover = Add<RectTransform>();
        cover.gameObject.AddComponent<CanvasGroup>();
        return cover;
    }

    static void Show(Script script)
    {
        Console.WriteLine("canvases on:" + (script.main.enabled ? " main" : "") + (script.game.enabled ? " game" : "")
            + (script.surequit.enabled ? " surequit (sure to quit?)" : ""));
        Console.WriteLine("picture: " + script.warperimage.sprite.name);
        ShowCover("cover 1", script.textcover, script.text1x, script.text2x, script.text3x);
        ShowCover("cover 2", script.textcover2, script.text1x2, script.text2x2);
    }

    static void ShowCover(string name, RectTransform cover, params Text[] texts)
    {
        Console.WriteLine($"{name} at ({cover.position.x}, {cover.position.y}), alpha {cover.GetComponent<CanvasGroup>().alpha}");
        foreach (var text in texts)
            Console.WriteLine("  [" + text.text + "]");
    }
}
