/*
 * Builds each scene from code and drives the game from console lines. SceneManager.LoadScene calls
 * Build through Host.build, which fills the title scene with its button script, or a level with a
 * manager, player, enemy spawner and barriers wired to templates kept out of the scene. Main turns
 * each input line into a key, an axis value and a frame count for Host.Frame, then prints Screen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Build(string scene)
    {
        if (scene == "Title")
        {
            new GameObject("Buttons").AddComponent<ButtonManage>();
            return;
        }
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        // Level names carry their number after the first five characters: "Level3" gives 3.
        manager.LevelNumber = int.Parse(scene.Substring(5));
        manager.player = new GameObject("Player");
        manager.player.AddComponent<PlayerController>().bulletPrefab = Prefab<BulletController>("Bullet").gameObject;
        manager.enemies = new GameObject("Enemies").transform;
        EnemyController enemy = Prefab<EnemyController>("Enemy");
        enemy.bulletPrefab = Prefab<EnemyBulletController>("EnemyBullet").gameObject;
        // Every slot of the spawner's enemyies array gets the same enemy template.
        System.Array.Fill(manager.enemies.gameObject.AddComponent<SpawnController>().enemyies, enemy.transform);
        for (int x = -6; x <= 6; x += 6)
        {
            new GameObject("Barrier").AddComponent<BarrierController>().transform.position = new Vector3(x, 5, 0);
        }
        manager.displayText = new GameObject("Text").AddComponent<Text>();
        manager.displayText2 = new GameObject("Text2").AddComponent<Text>();
    }

    static T Prefab<T>(string name) where T : Component, new()
    {
        GameObject prefab = new(name);
        // Taken out of the scene so the template is never found, updated or collided with;
        // Instantiate can still copy its components.
        Host.scene.Remove(prefab);
        return prefab.AddComponent<T>();
    }

    /// <summary>
    /// Lists the scene name, each object in the scene with its x,y position, and the text of every
    /// Text component, joined by " | ".
    /// </summary>
    public static string Screen() => SceneManager.GetActiveScene().name + ": "
        + string.Join(", ", Host.scene.Select(g => g.name + " " + g.transform.position.x + "," + g.transform.position.y))
        + " | " + string.Join(" | ", Object.FindObjectsOfType<Text>().Select(t => t.text));

    static void Main()
    {
        Host.build = Build;
        SceneManager.LoadScene("Title");
        for (string line = "wait 0"; line != null && !Host.quit; line = System.Console.ReadLine())
        {
            // The appended " 1" makes a bare command run one frame: "left" gives a count of 1,
            // "left 5" gives 5, and the first line, "wait 0", only prints the screen.
            string[] words = (line + " 1").Split(' ');
            ButtonManage title = Object.FindObjectsOfType<ButtonManage>().FirstOrDefault();
            if (words[0] == "start")
            {
                title?.OnClickStart();
            }
            if (words[0] == "exit")
            {
                title?.OnClickExit();
            }
            for (int i = int.Parse(words[1]); i > 0; i--)
            {
                // Only "left" and "right" move; any other word sets the axis to 0 and is passed on
                // as the key.
                Host.axis = words[0] == "left" ? -1 : words[0] == "right" ? 1 : 0;
                Host.key = words[0];
                Host.Frame();
            }
            System.Console.WriteLine(Screen());
        }
    }
}
