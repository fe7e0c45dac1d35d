/*
 * Runs whole levels through the stub engine and checks the game by object names, positions and
 * Program.Screen text. Load hooks in Program.Build and runs one frame; Frames steps the game;
 * LastHeight follows a shot until it is destroyed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Screen text left after a win or a loss: the objects that remain, all at the origin, ahead of
    /// the two text lines.
    /// </summary>
    const string Kept = "GameManager 0,0, Enemies 0,0, Text 0,0, Text2 0,0 | ";

    static GameObject[] Named(string name) => Host.scene.Where(g => g.name == name).ToArray();

    static void Frames(int count, string key = "", float axis = 0)
    {
        Host.axis = axis;
        for (int i = 0; i < count; i++)
        {
            // Set again on each frame because Host.Frame clears the key at its end; the axis stays
            // as set.
            Host.key = key;
            Host.Frame();
        }
    }

    static float LastHeight(Transform shot)
    {
        float y = 0;
        // Stops when the shot is destroyed or after 200 frames, returning the last height it had
        // while it still existed.
        for (int i = 0; shot != null && i < 200; i++)
        {
            y = shot.position.y;
            Frames(1);
        }
        return y;
    }

    static void Load(string scene)
    {
        Host.build = Program.Build;
        SceneManager.LoadScene(scene);
        // One frame lets every new script run Start before the test looks.
        Frames(1);
    }

    [Fact]
    public void TitleStartLoadsLevel1AndExitQuits()
    {
        Load("Title");
        ButtonManage title = Object.FindObjectsOfType<ButtonManage>()[0];
        title.OnClickExit();
        Assert.True(Host.quit);
        title.OnClickStart();
        Frames(1);
        Assert.StartsWith("Level1:", Program.Screen());
        Assert.Equal(6, Named("Enemy(Clone)").Length);
    }

    [Fact]
    public void PlayerMovesAndFiresABulletThatIsGonePast100()
    {
        Load("Level1");
        Frames(8, axis: 1);
        Frames(1, "space");
        Transform bullet = Named("Bullet(Clone)")[0].transform;
        // The expected x is 20 units a second over 8 frames of 0.0625 s, which is 10.
        Assert.Equal(20 * Time.deltaTime * 8, bullet.position.x);
        Assert.InRange(LastHeight(bullet), 100, 101);
    }

    [Fact]
    public void SpawnLaysOutRowsOfSixUnderEnemies()
    {
        SpawnController.NumOfEnimies = 2;
        Load("Level1");
        // Reset to 1 after loading, because the other tests expect a single row of six.
        SpawnController.NumOfEnimies = 1;
        Assert.Equal(12, Named("Enemies")[0].transform.childCount);
        Assert.Equal("-8.5,21 -7,21 -5.5,21 -4,21 -2.5,21 -1,21 -9,19 -7.5,19 -6,19 -4.5,19 -3,19 -1.5,19",
            string.Join(" ", Named("Enemy(Clone)").Select(e => e.transform.position.x + "," + e.transform.position.y)));
    }

    [Fact]
    public void EnemyStepsEvery075SecondsThenDropsAndTurnsAtTheEleventh()
    {
        Load("Level1");
        Frames(8, axis: 1);
        Transform enemy = Named("Enemy(Clone)")[0].transform;
        string steps = "";
        // 12 frames make 0.75 s at the fixed step; samples 12 frames apart show a sideways step, a
        // drop and a turn.
        Frames(10 + 12 * 9);
        for (int i = 0; i < 3; i++)
        {
            steps += enemy.position.x + "," + enemy.position.y + " ";
            Frames(12);
        }
        Assert.Equal("1.5,21 1.5,20 0.5,20 ", steps);
    }

    [Fact]
    public void EnemiesFireOnAboutOneStepInTenAndShotsAreGoneBelow100()
    {
        Random.InitState(1);
        SpawnController.NumOfEnimies = 4;
        Load("Level1");
        SpawnController.NumOfEnimies = 1;
        Frames(8, axis: 1);
        // Barriers are removed so that enemy shots can fall all the way down.
        Named("Barrier").ToList().ForEach(Object.Destroy);
        Frames(12 * 10);
        GameObject[] shots = Named("EnemyBullet(Clone)");
        // Four rows of six over ten steps give 240 chances, so about one in ten lands in 18 to 30,
        // and seed 1 keeps the count repeatable.
        Assert.InRange(shots.Length, 18, 30);
        Assert.InRange(LastHeight(shots[0].transform), -101, -100);
    }

    [Fact]
    public void PlayerBulletsKillEnemiesEnemyBulletsKillThePlayerAndBarriersStopBoth()
    {
        Load("Level1");
        GameObject bullet = Object.FindObjectsOfType<PlayerController>()[0].bulletPrefab;
        GameObject enemyBullet = Object.FindObjectsOfType<EnemyController>()[0].bulletPrefab;
        GameObject[] enemies = Named("Enemy(Clone)"), barriers = Named("Barrier");
        GameObject[] targets = { enemies[0], enemies[1], Named("Player")[0], barriers[0], barriers[1] };
        GameObject[] shots = targets.Zip(new[] { bullet, enemyBullet, enemyBullet, bullet, enemyBullet },
            (target, shot) => Object.Instantiate(shot, target.transform.position, Quaternion.identity)).ToArray();
        Frames(1);
        // Destroyed objects compare equal to null, so only the survivors are named: the second
        // enemy and the enemy shot on it.
        Assert.Equal("Enemy(Clone) EnemyBullet(Clone)", string.Join(" ", targets.Concat(shots).Where(o => o != null).Select(o => o.name)));
    }

    [Fact]
    public void LossClearsTheFieldAndOnlyRRestartsTheLevel()
    {
        Load("Level3");
        Object.Destroy(Named("Player")[0]);
        Frames(1, "n");
        Assert.Equal("Level3: " + Kept + "You Lose :( | Press R To Restart", Program.Screen());
        Frames(1, "r");
        Assert.StartsWith("Level3: GameManager 0,0, Player", Program.Screen());
    }

    [Fact]
    public void WinStaysAWinAndNGoesOnThenBackToTitle()
    {
        Load("Level6");
        foreach (string next in new[] { "Level7", "Title" })
        {
            Named("Enemy(Clone)").ToList().ForEach(Object.Destroy);
            // Pressing R on two frames after a win still leaves the win text showing.
            Frames(2, "r");
            Assert.EndsWith(Kept + "You Win :) | Press N To Continue", Program.Screen());
            Frames(1, "n");
            Assert.StartsWith(next + ":", Program.Screen());
            Frames(1);
        }
    }
}
