using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>One test a job of src/, run on the stand-in. The engine's state is static, so they run one by one.</summary>
public class GameTests
{
    /// <summary>
    /// The stub's Debug writes to Console, so this captures every Log, LogWarning and LogError call
    /// for the "Error: ..." checks.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets a fresh log and an emptied
    /// scene.
    /// </summary>
    public GameTests()
    {
        System.Console.SetOut(log);
        Engine.live.Clear();
        // A fresh keyboard drops any key held at the end of an earlier test, so a first press here
        // still counts as wasPressedThisFrame.
        Keyboard.current = new Keyboard();
    }

    /// <summary>
    /// A GameObject joins Engine.live when it is constructed, so the component is live and gets
    /// Start and Update from the next Frame.
    /// </summary>
    static T Make<T>(string name = "object") where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// Names are matched exactly, so "Enemy(Clone)" counts only Instantiate copies, never the
    /// prefab itself.
    /// </summary>
    static int Count(string name) => Engine.live.Count(g => g.name == name);

    [Fact]
    public void TheStartsGameGoesFromMenuToAKill()
    {
        Program.BuildScenes();
        SceneManager.LoadScene("Menu");
        Object.FindObjectOfType<play_scene>().LoadScene();
        var spawner = Object.FindObjectOfType<enemnyspawner>();
        // Random.Range(0, 0) gives 0, so every enemy spawns at x 0, in line with the player and
        // the bullets it fires.
        spawner.minXPosition = spawner.maxXPosition = 0;
        // 21 frames of 0.1 s make 2.1 s of game time, by which exactly one enemy is expected.
        for (int frame = 0; frame < 21; frame++) Engine.Frame(0.1f);
        Assert.Equal(1, Count("Enemy(Clone)"));
        Engine.Frame(0.1f, "space");
        for (int frame = 0; frame < 10; frame++) Engine.Frame(0.1f);
        // After one more second, neither the enemy nor the bullet may remain, and the kill must be
        // counted.
        Assert.Equal(0, Count("Enemy(Clone)") + Count("Bullet(Clone)"));
        Assert.Equal("immegrants killed: 1", Object.FindObjectOfType<TextMeshProUGUI>().text);
    }

    [Fact]
    public void SpaceFiresOneBulletAPressAtTheOffset()
    {
        var gun = Make<createbulletsometrhing>();
        gun.transform.position = new Vector3(2, 0, 0);
        gun.spawnOffset = Vector3.up;
        gun.prefabToSpawn = Engine.Prefab("bullet");
        Engine.Frame(0.1f, "space");
        // Space stays held, so Hold sets wasPressedThisFrame only in the first frame: one bullet,
        // at (2, 0, 0) + up = (2, 1, 0).
        Engine.Frame(0.1f, "space");
        Assert.Equal(new Vector3(2, 1, 0), Engine.live.Single(g => g.name == "bullet(Clone)").transform.position);
        Engine.Frame(0.1f);
        Engine.Frame(0.1f, "space");
        Assert.Equal(2, Count("bullet(Clone)"));

        gun.prefabToSpawn = null;
        Engine.Frame(0.1f);
        Engine.Frame(0.1f, "space");
        Assert.Contains("Error: Prefab to spawn is not assigned!", log.ToString());
        // The gun object plus two bullets make 3; the prefab is not counted, because Engine.Prefab
        // takes it out of Engine.live.
        Assert.Equal(3, Engine.live.Count);
    }

    [Fact]
    public void BulletFliesUpOnAKinematicBodyUntilItsLifetimeEnds()
    {
        var bullet = Make<doesnmatterbnullet>();
        bullet.lifetime = 0.5f;
        Engine.Frame(0.25f);
        var body = bullet.GetComponent<Rigidbody2D>();
        // No Rigidbody2D was added by the test, so this expects the script itself to create a
        // kinematic body with no gravity.
        Assert.True(body.isKinematic);
        Assert.Equal(0f, body.gravityScale);
        // Physics skips kinematic bodies, so the 2.5 units come from the script: 2.5 / 0.25 s = 10
        // units per second upward.
        Assert.Equal(2.5f, bullet.transform.position.y);
        Engine.Frame(0.25f);
        Assert.Empty(Engine.live);
    }

    [Theory]
    [InlineData(true, "enemy", 1, 0)]
    [InlineData(true, "Untagged", 0, 2)]
    [InlineData(false, "enemy", 1, 0)]
    public void BulletMeetingAnObject(bool trigger, string tag, int kills, int left)
    {
        var text = Make<TextMeshProUGUI>("counter");
        Engine.SetField(text.gameObject.AddComponent<immegrentkillcount>(), "tmpText", text);
        var bullet = Make<Collider2D>("bullet");
        bullet.isTrigger = trigger;
        bullet.gameObject.AddComponent<doesnmatterbnullet>();
        var target = Make<Collider2D>("target");
        target.gameObject.tag = tag;
        // At 10 units per second, the bullet is at y 2.5 after its Update in this frame, 0.5 from
        // the target's 3, which is under the 1-unit reach of Physics, so contact happens within
        // the frame.
        target.transform.position = new Vector3(0, 3, 0);
        Engine.Frame(0.25f);
        Assert.Equal("immegrants killed: " + kills, text.text);
        Assert.Equal(left, Count("bullet") + Count("target"));
    }

    [Fact]
    public void EnemyDriftsDownUntilItsLifetimeEnds()
    {
        var enemy = Make<enemnymovement>();
        enemy.lifetime = 0.5f;
        Engine.Frame(0.25f);
        // -0.75 after 0.25 s means a drift of 3 units per second downward.
        Assert.Equal(-0.75f, enemy.transform.position.y);
        Engine.Frame(0.25f);
        Assert.Empty(Engine.live);
    }

    [Fact]
    public void SpawnerPlacesAnEnemyEachIntervalWithinItsRange()
    {
        var spawner = Make<enemnyspawner>();
        spawner.spawnInterval = 0.5f;
        spawner.minXPosition = -1;
        spawner.maxXPosition = 1;
        spawner.enemyPrefab = Engine.Prefab("enemy");
        Engine.Frame(0.25f);
        Assert.Equal(0, Count("enemy(Clone)"));
        Engine.Frame(0.25f);
        var position = Engine.live.Single(g => g.name == "enemy(Clone)").transform.position;
        Assert.Equal(10f, position.y);
        // The clone lands at y 10 with x inside [min, max]; with this stub's Range, x can reach -1
        // but never exactly 1.
        Assert.InRange(position.x, -1f, 1f);

        spawner.enemyPrefab = null;
        Engine.Frame(0.5f);
        Assert.Contains("Error: Enemy prefab is not assigned!", log.ToString());
        // With no prefab, the next interval only logs, so the single earlier clone stays the only
        // one.
        Assert.Equal(1, Count("enemy(Clone)"));
    }

    [Fact]
    public void KillCounterShowsItsCountInTheTextOrTheConsole()
    {
        var text = Make<TextMeshProUGUI>();
        var counter = text.gameObject.AddComponent<immegrentkillcount>();
        Engine.SetField(counter, "tmpText", text);
        // This second counter has no tmpText, and the test expects it to report its count on the
        // console instead.
        Make<immegrentkillcount>();
        Engine.Frame(0.1f);
        Assert.Equal("immegrants killed: 0", text.text);
        Assert.Contains("immegrants killed: 0", log.ToString());
        counter.AddKill();
        // AddKill refreshes the text at once, without waiting for a Frame.
        Assert.Equal("immegrants killed: 1", text.text);
    }

    [Fact]
    public void WasdSetsTheVelocityWhileHeld()
    {
        var body = Make<Rigidbody2D>();
        body.gameObject.AddComponent<movementscript>();
        Make<movementscript>();
        (double, double) Velocity() => (System.Math.Round(body.linearVelocity.x, 3), System.Math.Round(body.linearVelocity.y, 3));
        Engine.Frame(0.1f, "w", "d");
        // w with d gives the diagonal (1, 1); normalized, that is (0.7071, 0.7071), and times a
        // speed of 5 it is 3.536 on each axis, rounded to hide float noise.
        Assert.Equal((3.536, 3.536), Velocity());
        Engine.Frame(0.1f, "s", "a");
        Assert.Equal((-3.536, -3.536), Velocity());
        Engine.Frame(0.1f);
        Assert.Equal((0.0, 0.0), Velocity());
        // The second movementscript has no body, and over three frames its error must appear
        // exactly once.
        Assert.Single(log.ToString().Split('\n'), line => line.Contains("Error: Rigidbody2D component not found"));
    }

    [Fact]
    public void SpaceFlashesTheCameraRedThenBlue()
    {
        Make<Camera>().gameObject.AddComponent<movingsomething>();
        Engine.Frame(0.1f, "space");
        Assert.Equal(Color.red, Camera.main.backgroundColor);
        // Space is still held, so Hold reports no new press in this frame, yet the colour is
        // expected to turn blue.
        Engine.Frame(0.1f, "space");
        Assert.Equal(Color.blue, Camera.main.backgroundColor);
    }

    [Fact]
    public void PlayButtonLoadsItsScene()
    {
        Engine.Scenes["Next"] = () => new GameObject("loaded");
        var button = Make<play_scene>();
        button.sceneToLoad = "Next";
        button.LoadScene();
        // LoadScene clears Engine.live, so the button is gone and only the new scene's object
        // remains.
        Assert.Equal("loaded", Engine.live.Single().name);

        Make<play_scene>().LoadScene();
        Assert.Contains("Error: Scene name is not set in the Inspector!", log.ToString());
        // A button with no scene name only logs an error, so the loaded object and the new button
        // both stay.
        Assert.Equal(2, Engine.live.Count);
    }
}
