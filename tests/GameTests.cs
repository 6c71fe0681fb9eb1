/*
 * Drives the game's scenes through the stub engine and checks what the scripts do to panels,
 * texts, positions, tags and object counts. Each test lays out a scene with Load, which also runs
 * one frame so every Start has run, then steps time with Frame or Game.Wait. xUnit builds a new
 * GameTests for each test, so the constructor re-registers the scenes and seeds Random with 7
 * before every one. The engine's lists and Time are static and shared. LoadScene clears the lists
 * and timeSinceLevelLoad but not Time.timeScale.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static UnityEngine.Object;

public class GameTests
{
    public GameTests() { Game.Register(); UnityEngine.Random.InitState(7); }

    static void Load(int index) { SceneManager.LoadScene(index); Frame(); }
    static void Frame() => Engine.Frame(Game.Step);
    static T Find<T>() => FindObjectOfType<T>();
    static int Walls() => FindObjectsOfType<qiang1shengcheng>().Length;
    /// <summary>
    /// Clones the wall template into the current scene; Instantiate adds the copy to the scene's
    /// objects.
    /// </summary>
    static GameObject Wall(float x, float y) => Instantiate(Find<PlayerMove>().qiang1, new Vector3(x, y, 0), default);
    /// <summary>
    /// Repositions the scene's first monster and sets its velocity, both zero by default, before a
    /// frame tests the contact.
    /// </summary>
    static guaiwumove Monster(float x, float y, float vx = 0, float vy = 0)
    {
        var m = Find<guaiwumove>();
        m.GetComponent<Rigidbody2D>().velocity = new Vector2(vx, vy);
        m.transform.position = new Vector3(x, y, 0);
        return m;
    }

    [Fact]
    public void MenuPanels()
    {
        Load(0);
        var l = Find<Login1>();
        (bool, bool, bool) Shown() => (l.Logins.activeSelf, l.Games.activeSelf, l.Help.activeSelf);
        l.Games1(); Assert.Equal((false, true, false), Shown());
        l.Help1(); Assert.Equal((false, false, true), Shown());
        l.Login11(); Assert.Equal((false, false, false), Shown());
        l.Login2(); Assert.Equal((true, false, false), Shown());
    }

    [Fact]
    public void StartingALevel()
    {
        Load(0); Find<Login1>().OnStartGame(); Frame();
        var g = Find<Gameing1>();
        Assert.Equal((1, false), (SceneManager.GetActiveScene().buildIndex, g.Gametrue.activeSelf || g.Gameflase1.activeSelf || g.jixu.activeSelf));
        Load(0); Find<Login1>().OnGame(2);
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Volume()
    {
        Load(0);
        var l = Find<Login1>();
        l.slider.value = -20; l.SetVolume();
        Assert.True(l.audioMixer.GetFloat("MainVolume", out var db) && db == -20);
    }

    [Fact]
    public void Quit()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Load(0); Find<Login1>().Exit1();
        Assert.True(quit);
    }

    [Fact]
    public void TipsRotate()
    {
        Time.timeScale = 0; // as a win or a pause leaves it
        Load(0);
        var tips = Find<lunbo>();
        Assert.Equal(tips.textStrs[0], tips.text.text);
        // Expects the tips to rotate even though timeScale is 0.
        Game.Wait(tips.timer + 0.1f); Assert.Equal(tips.textStrs[1], tips.text.text);
        Game.Wait(tips.timer); Assert.Equal(tips.textStrs[0], tips.text.text);
    }

    [Fact]
    public void SceneNameAndClock()
    {
        Load(0); Assert.Equal("Login", Find<scenea>().scenetext.text);
        // 7.58 s is 379 frames, and the clock is expected to read 08.
        Load(1); Game.Wait(7.58f);
        Assert.Equal(("08", "Level1"), (Find<Gameing1>().LastTime.text, Find<Gameing1>().scenetext.text));
    }

    [Fact]
    public void PauseAndResume()
    {
        Load(1);
        var g = Find<Gameing1>();
        var m = Find<guaiwumove>().transform;
        g.zantingyouxi(); Frame();
        var at = m.position;
        Game.Wait(3);
        // With timeScale 0, every physics step has zero length, so the monster keeps its position.
        Assert.Equal((0f, false, "00", at), (Time.timeScale, g.move1.activeSelf, g.LastTime.text, m.position));
        g.jixuyouxi(); Game.Wait(1);
        Assert.Equal((1f, true, "01"), (Time.timeScale, g.move1.activeSelf, g.LastTime.text));
    }

    [Fact]
    public void LevelNavigation()
    {
        Load(1); Find<Gameing1>().xiayiguan(); Game.Wait(2);
        Find<Gameing1>().chongzai(); Frame();
        var g = Find<Gameing1>();
        g.Fanhui();
        Assert.Equal(("Level2", "00", false), (SceneManager.GetActiveScene().name, g.LastTime.text, g.Gameing.activeSelf));
    }

    [Fact]
    public void PlayerMoves()
    {
        Load(1);
        var p = Find<PlayerMove>();
        foreach (var (move, d) in new (Action, Vector3)[] { (p.Playerup, Vector2.up), (p.Playerright, Vector2.right), (p.Playerdown, Vector2.down), (p.Playerleft, Vector2.left) })
        {
            var at = p.transform.position + d;
            move(); Frame();
            Assert.Equal(at, p.transform.position);
            // Each move leaves a wall on the square just left.
            Assert.Contains(at - d, FindObjectsOfType<qiang1shengcheng>().Select(w => w.transform.position));
        }
        p.Playerdown(); p.Playerdown(); p.Playerdown();
        // The bottom border spans y -9 to -8, so -7.5 is the lowest centre a unit box can have
        // without overlapping it.
        Assert.Equal(-7.5f, p.transform.position.y);
        // The 2.1 s lets the walls laid so far harden, as WallsHarden checks.
        Game.Wait(2.1f);
        p.Playerup(); Frame(); // into a hardened wall
        int walls = Walls();
        p.Playerleft(); Frame();
        Assert.Equal(walls, Walls());
        p.Playerleft(); Frame();
        Assert.Equal(walls + 1, Walls());
    }

    [Fact]
    public void WallsHarden()
    {
        Load(1); Find<PlayerMove>().Playerup(); Game.Wait(1.9f);
        var w = Find<qiang1shengcheng>();
        Assert.Equal("qiang", w.tag);
        Game.Wait(0.2f);
        // Between 1.9 s and 2.1 s the wall turns to tag qiang1 and full opacity, from the 0.5
        // alpha set in Register.
        Assert.Equal(("qiang1", new Color(1, 1, 1, 1)), (w.tag, w.GetComponent<SpriteRenderer>().color));
    }

    [Fact]
    public void Pickups()
    {
        Load(1);
        // A second battery is placed on the player; the last check expects it to be gone too.
        Instantiate(FindObjectsOfType<Collider2D>().First(c => c.tag == "daoju").gameObject, Find<PlayerMove>().transform.position, default);
        var m = Monster(6, -3, -3, 2); Frame(); // onto the battery
        // The battery adds 0.5 to each speed away from zero: -3 becomes -3.5 and 2 becomes 2.5.
        Assert.Equal(new Vector2(-3.5f, 2.5f), m.GetComponent<Rigidbody2D>().velocity);
        Monster(-6, 4); Frame(); // onto the astronaut
        Assert.Equal(1.1f, m.transform.localScale.x, 4);
        Assert.DoesNotContain(FindObjectsOfType<Collider2D>(), c => c.tag is "daoju" or "bianda");
    }

    [Fact]
    public void Loss()
    {
        Load(1);
        var lost = Find<Gameing1>().Gameflase1;
        Wall(10, 0);
        Game.Wait(2.1f);
        // Only the first wall gets the 2.1 s it needs to harden.
        Wall(10, 5);
        foreach (var (x, y, loses) in new[] { (10f, 0f, false), (10f, 5f, true), (-0.49f, -6.48f, true) }) // hardened, fresh, player
        {
            lost.SetActive(false);
            Monster(x, y); Frame();
            Assert.Equal(loses, lost.activeSelf);
        }
    }

    [Fact]
    public void WinAndTheNextLevelRuns()
    {
        Load(1);
        Monster(4, 2);
        // Walls sit 1.5 above, below and left of the monster at (4, 2); the fourth, at (5.5, 4),
        // is 2 higher than the monster.
        Wall(4, 3.5f); Wall(4, 0.5f); Wall(2.5f, 2); Wall(5.5f, 4);
        Game.Wait(2.1f);
        Assert.False(Find<Gameing1>().Gametrue.activeSelf); // the right one is off the ray
        Wall(5.5f, 2); Game.Wait(2.1f);
        // A win is expected to stop time.
        Assert.Equal((true, 0f), (Find<Gameing1>().Gametrue.activeSelf, Time.timeScale));
        Find<Gameing1>().xiayiguan(); Game.Wait(1);
        Assert.Equal("01", Find<Gameing1>().LastTime.text);
    }

    [Fact]
    public void SpawnerStops()
    {
        Load(1);
        Destroy(Find<PlayerMove>().gameObject);
        // The laid-out monster plus the spawner's two makes 3.
        int total = 1 + Find<bornnenmy>().enemyTotalNum;
        // 200 s is 10000 frames; the count must not grow past 3.
        Game.Wait(200);
        Assert.Equal(total, FindObjectsOfType<guaiwumove>().Length);
    }

    [Fact]
    public void MonsterClip()
    {
        Load(1);
        // Each corner of the arena picks a clip: above-right gives up, below-left down,
        // below-right right and above-left left.
        foreach (var (x, y, clip) in new[] { (5f, 5f, "up"), (-5f, -5f, "down"), (5f, -5f, "right"), (-5f, 5f, "left") })
        {
            var m = Monster(x, y); Frame();
            Assert.Equal(clip, m.animator.clip);
        }
    }
}
