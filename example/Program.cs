// The start: does the engine's part that the stand-in in stubs/ leaves out. It builds the scenes
// from code and runs one frame of 0.1 s for each line of standard input.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>Puts the "Menu" and "Game" scenes in the stand-in's list of scenes.</summary>
    public static void BuildScenes()
    {
        Engine.Scenes["Menu"] = () => new GameObject("Play Button").AddComponent<play_scene>().sceneToLoad = "Game";
        Engine.Scenes["Game"] = () =>
        {
            var bullet = Engine.Prefab("Bullet");
            bullet.AddComponent<Collider2D>().isTrigger = true;
            bullet.AddComponent<doesnmatterbnullet>();
            var enemy = Engine.Prefab("Enemy");
            enemy.tag = "enemy";
            enemy.AddComponent<Collider2D>();
            enemy.AddComponent<enemnymovement>();

            var camera = new GameObject("Main Camera");
            camera.AddComponent<Camera>();
            camera.AddComponent<movingsomething>();
            var player = new GameObject("Player");
            player.AddComponent<Rigidbody2D>();
            player.AddComponent<movementscript>();
            var gun = player.AddComponent<createbulletsometrhing>();
            gun.prefabToSpawn = bullet;
            gun.spawnOffset = Vector3.up;
            new GameObject("Spawner").AddComponent<enemnyspawner>().enemyPrefab = enemy;
            var counter = new GameObject("Kill Counter");
            Engine.SetField(counter.AddComponent<immegrentkillcount>(), "tmpText", counter.AddComponent<TextMeshProUGUI>());
        };
    }

    /// <summary>Each line holds the keys down in its frame (w a s d space); "click" clicks Play.</summary>
    static void Main()
    {
        BuildScenes();
        SceneManager.LoadScene("Menu");
        string line;
        while ((line = System.Console.ReadLine()) != null)
        {
            var keys = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            if (keys.Contains("click")) Object.FindObjectOfType<play_scene>()?.LoadScene();
            Engine.Frame(0.1f, keys);
            System.Console.WriteLine(Time.time.ToString("F1", System.Globalization.CultureInfo.InvariantCulture) + "s " +
                string.Join(" ", Engine.live.Select(g => g.name + g.transform.position)) +
                " | " + Object.FindObjectOfType<TextMeshProUGUI>()?.text + " | " + Camera.main?.backgroundColor);
        }
    }
}
