// The start: lays out each scene in code, runs frames of 0.02 s and turns typed lines into clicks.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static UnityEngine.Object;

/// <summary>
/// Every scene is laid out by a method listed in buildList. Canvas empties buttons and panels at
/// each layout, so typed commands reach only objects of the scene just loaded.
/// </summary>
public static class Game
{
    public const float Step = 0.02f;
    /// <summary>
    /// A typed word picks the first entry with that name whose holder is active, so one name may
    /// sit on several panels, as OnStartGame does on both end panels; the action gets the rest of
    /// the line.
    /// </summary>
    static List<(string name, GameObject holder, Action<string> click)> buttons = new();
    static List<GameObject> panels = new();
    /// <summary>
    /// Made in Register before any scene is laid out, so it stays out of every scene and only
    /// serves as the template handed to PlayerMove.qiang1.
    /// </summary>
    static GameObject wall;

    public static void Main()
    {
        Register();
        bool quit = false;
        Application.quitting += () => quit = true;
        SceneManager.LoadScene(0);
        Engine.Frame(Step);
        Print();
        string line;
        // Reading stops at the end of input or once Application.quitting has fired.
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine($"> {line} {Click(line)}");
            Print();
        }
    }

    public static void Register()
    {
        wall = new GameObject("wall") { tag = "qiang", layer = 8 };
        wall.AddComponent<Collider2D>().isTrigger = true;
        wall.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        wall.AddComponent<qiang1shengcheng>();
        // Index 0 is the menu; 1 and 2 are levels that differ only in monster speed, 3 and 4.
        SceneManager.buildList = new() { ("Login", Menu), ("Level1", () => Level(3)), ("Level2", () => Level(4)) };
    }

    public static void Wait(float seconds)
    {
        // Game time is counted in whole frames: 7.58 s gives 379 frames. Frame scales each step by
        // timeScale, so at 0 the frames pass but game time stands still.
        for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Engine.Frame(Step);
    }

    static string Click(string line)
    {
        // The added space makes Split always give two parts: "up" gives "up" and "", and "slider
        // -20" gives "slider" and "-20".
        var word = (line.Trim() + " ").Split(' ', 2);
        // Only a FormatException from parsing the argument is answered; an OverflowException from
        // int.Parse on a too-large number leaves Main.
        try
        {
            if (word[0] == "wait") { Wait(float.Parse(word[1])); return ""; }
            // With no match, Find returns the default tuple, whose click is null.
            var button = buttons.Find(b => b.name == word[0] && b.holder.activeSelf);
            if (button.click == null) return buttons.Exists(b => b.name == word[0]) ? "(hidden)" : "(no such button)";
            // Buttons made by Buttons ignore the argument; one frame follows so the click's
            // effects show in the print.
            button.click(word[1]);
            Engine.Frame(Step);
            return "";
        }
        catch (FormatException) { return "(no number)"; }
    }

    static void Print()
    {
        var scene = SceneManager.GetActiveScene();
        var walls = FindObjectsOfType<qiang1shengcheng>();
        Console.WriteLine($"  {scene.name} #{scene.buildIndex} | showing {string.Join(" ", panels.Where(g => g.activeSelf).Select(g => g.name))} | {string.Join(" | ", FindObjectsOfType<Text>().Select(t => t.text))} | timeScale {Time.timeScale} | walls {walls.Length}, hardened {walls.Count(w => w.tag == "qiang1")}");
        // GetFloat fails until SetVolume has stored MainVolume, so this line appears only once the
        // volume has been set.
        foreach (var l in FindObjectsOfType<Login1>())
            if (l.audioMixer.GetFloat("MainVolume", out var db)) Console.WriteLine($"  MainVolume {db} dB");
        foreach (var a in FindObjectsOfType<Animator>())
            Console.WriteLine($"  {a.gameObject.name} {(Vector2)a.transform.position} x{a.transform.localScale.x:0.###} {a.GetComponent<Rigidbody2D>()?.velocity} {a.clip}");
    }

    static GameObject Canvas() { buttons.Clear(); panels.Clear(); return new GameObject("canvas"); }

    static GameObject Panel(string name, bool active = true)
    {
        var panel = new GameObject(name);
        panel.SetActive(active);
        panels.Add(panel);
        return panel;
    }

    static void Buttons(GameObject holder, params Action[] clicks)
    {
        // The command word is the method's own name, such as Playerup.
        foreach (var click in clicks) buttons.Add((click.Method.Name, holder, _ => click()));
    }

    static GameObject Body(string tag, float x, float y, bool trigger, float width = 1, float height = 1)
    {
        var body = new GameObject(tag) { tag = tag };
        body.transform.position = new Vector3(x, y, 0);
        body.transform.localScale = new Vector3(width, height, 1);
        body.AddComponent<Collider2D>().isTrigger = trigger;
        return body;
    }

    static void Menu()
    {
        var canvas = Canvas();
        var login = canvas.AddComponent<Login1>();
        (login.Logins, login.Games, login.Help) = (Panel("Logins"), Panel("Games", false), Panel("Help", false));
        login.audioMixer = new AudioMixer();
        login.slider = canvas.AddComponent<Slider>();
        (login.slider.minValue, login.slider.maxValue) = (-80, 0);
        // The tip Text sits on Help, so Print shows it only while Help is active.
        canvas.AddComponent<lunbo>().text = login.Help.AddComponent<Text>();
        canvas.AddComponent<scenea>().scenetext = canvas.AddComponent<Text>();
        Buttons(canvas, login.OnStartGame, login.Login2, login.Login11, login.Games1, login.Help1, login.Exit1);
        buttons.Add(("slider", canvas, v => { login.slider.value = float.Parse(v); login.SetVolume(); }));
        // OnGame can be clicked only while Games is shown; its argument is parsed as the level
        // number.
        buttons.Add(("OnGame", login.Games, n => login.OnGame(int.Parse(n))));
    }

    static void Level(float speed)
    {
        var canvas = Canvas();
        var game = canvas.AddComponent<Gameing1>();
        // Each public GameObject field declared by Gameing1 itself becomes an active panel named
        // after the field; inherited fields are skipped.
        foreach (var field in typeof(Gameing1).GetFields())
            if (field.DeclaringType == typeof(Gameing1) && field.FieldType == typeof(GameObject)) field.SetValue(game, Panel(field.Name));
        (game.LastTime, game.scenetext) = (canvas.AddComponent<Text>(), canvas.AddComponent<Text>());

        var player = Body("player", -0.49f, -6.48f, true);
        player.AddComponent<Animator>();
        var move = player.AddComponent<PlayerMove>();
        move.qiang1 = wall;

        var monster = Body("guaiwu", 4, 2, false);
        monster.AddComponent<Rigidbody2D>();
        monster.AddComponent<Animator>();
        // The ground mask has only bit 8, the wall's layer, so it is 256. speed1 is two thirds of
        // speed: 2 in Level1 and about 2.67 in Level2.
        var guaiwu = monster.AddComponent<guaiwumove>();
        (guaiwu.Gameflase1, guaiwu.Gametrue, guaiwu.tr) = (game.Gameflase1, game.Gametrue, monster.transform);
        (guaiwu.groundLayer, guaiwu.speed, guaiwu.speed1) = (1 << wall.layer, speed, speed * 2 / 3);

        var spawner = new GameObject("spawner").AddComponent<bornnenmy>();
        (spawner.targetEnemy, spawner.enemyTotalNum) = (monster, 2);
        spawner.transform.position = new Vector3(-9, -6, 0);

        Body("daoju", 6, -3, true);
        Body("bianda", -6, 4, true);
        foreach (var side in new[] { -1, 1 })
        {
            // Borders centred 13.5 and 8.5 out with thickness 1 leave open space from -13 to 13
            // across and from -8 to 8 up; the 28-wide top and bottom cover the corners.
            Body("border", side * 13.5f, 0, false, 1, 18);
            Body("border", 0, side * 8.5f, false, 28, 1);
        }

        Buttons(game.zanting, game.zantingyouxi);
        Buttons(game.jixu, game.jixuyouxi);
        Buttons(game.fanhui, game.Fanhui);
        Buttons(game.move1, move.Playerup, move.Playerdown, move.Playerleft, move.Playerright);
        Buttons(game.Gametrue, game.xiayiguan, game.chongzai);
        Buttons(game.Gameflase1, game.chongzai);
        foreach (var panel in new[] { game.Gametrue, game.Gameflase1 })
            buttons.Add(("OnStartGame", panel, n => game.OnStartGame(int.Parse(n))));
    }
}
