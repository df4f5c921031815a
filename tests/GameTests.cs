// The game, played through the example's scenes
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts in the level on Easy.
    /// </summary>
    public GameTests() => Level("Easy");

    // The last screen shows the text
    static void Shows(string text, params string[] lines) => Assert.Contains(text, System.Array.ConvertAll(lines, Program.Play)[^1]);

    // The menu's difficulty button, then Play
    static void Level(string difficulty)
    {
        Program.BuildScenes();
        SceneManager.LoadScene(1);
        Shows("", "click VariableManger." + difficulty, "click SceneLoadingManager.LoadSpecificScene 2", "", "");
    }

    /// <summary>
    /// Templates are out of the scene, so the first active GunScript is the gun in hand.
    /// </summary>
    static GunScript Gun() => Host.Active<GunScript>()[0];

    [Fact]
    public void SplashOpensTheMenu()
    {
        SceneManager.LoadScene(0);
        Shows("0 | Spinner", "wait 1.9");
        Assert.True(Host.Active<Transform>()[0].eulerAngles.z > 0);
        Shows("1", "wait 0.3");
    }

    [Fact]
    public void HardBuildsTheLargestMaze()
    {
        Level("Hard");
        Assert.Equal(5, VariableManger.enemies.Count);
        // Walls are the only transforms with a parent; 361 = 19², the (size + 1)² walls
        // MazeSpawner lays for an 18-cell side.
        Assert.Equal(361, Host.Active<Transform>().FindAll(wall => wall.parent != null).Count);
    }

    [Fact]
    public void PlayResetsTheLevel()
    {
        VariableManger.grenadesPlayerHas = 4;
        // Clears the auto gun's saved reserve, so the 40 checked below cannot come from an earlier
        // run's value under that key.
        PlayerPrefs.SetInt("NewGun_auto(Clone)", 0);
        Level("Easy");
        Assert.Equal(0, VariableManger.grenadesPlayerHas);
        Assert.Equal(40, Gun().bulletsIHave);
    }

    [Fact]
    public void ShotsKill()
    {
        // The camera sits at the origin looking along +z, so these shots meet the Enemy placed at
        // z 8.
        Shows("EnemiesLeft: 2", "Mouse0", "R", "Mouse0", "");
        Shows("EnemiesLeft: 1", "Mouse0", "");
        Shows("3 |", "goto Rifle", "E", "Alpha2", "", "aim Dummie", "Mouse0", "");
    }

    [Fact]
    public void GunsKeepTheirBullets()
    {
        Shows("RifleIcon", "goto Rifle", "E", "Alpha2", "", "Mouse0", "Alpha1", "");
        Assert.Equal(GunStyles.automatic, Gun().currentStyle);
        Shows("", "Alpha2", "");
        // The shot before switching spent one chamber bullet; OnDestroy saved the count and Start
        // read it back when the gun was taken out again.
        Assert.Equal(19, Gun().bulletsInTheGun);
    }

    [Fact]
    public void PickupsAreTaken()
    {
        Shows("Press E to pickup grenades", "goto Grenades", "");
        Shows("PickupAlert:  |", "E", "goto Ammunition", "E");
        Assert.Equal(45, Gun().bulletsIHave);
        Shows("PickupAlert:  |", "goto Rifle", "", "goto Maze", "");
    }

    [Fact]
    public void GrenadesAreThrown()
    {
        Shows("", "goto Grenades", "E", "G", "G", "G", "wait 1");
        Assert.Equal(0, VariableManger.grenadesPlayerHas);
        Assert.Equal(300, Host.Active<Rigidbody>()[0].velocity.magnitude, 3);
    }

    [Fact]
    public void MeleeKillsTheDummy()
    {
        Shows("EnemiesLeft: 2", "goto Dummie", "");
        Shows("EnemiesLeft: 1", "V", "");
    }

    [Fact]
    public void EnemyShootsAfterItsDelay()
    {
        Shows("Health: 98", "wait 5.1", "goto Maze", "wait 2", "goto Enemy");
        Shows("", "wait 25");
        Assert.True(Host.Active<PlayerEvent>()[0].injuredAudio.isPlaying);
    }

    [Fact]
    public void DeathShowsTheDeathView()
    {
        Host.Active<PlayerEvent>()[0].DamagePlayer(99);
        Shows("DeathPanel", "wait 6");
        // Passes only when no active object is tagged Weapon or Player.
        Assert.Null(GameObject.FindGameObjectWithTag("Weapon") ?? GameObject.FindGameObjectWithTag("Player"));
        VariableManger.playerKiller = null;
        Shows("", "wait 2");
        Assert.Null(VariableManger.playerKiller);
    }

    [Fact]
    public void EscapePauses()
    {
        Shows("PausePanel", "Escape", "wait 8");
        Assert.False(Host.Active<PlayerEvent>()[0].normalBreathing.isPlaying);
        Shows("Health: 98", "Escape", "wait 1");
    }

    [Fact]
    public void KillingEveryEnemyWins()
    {
        // PlayerPrefs persist in a file across runs, so the expected count is one more than
        // whatever is stored now.
        int wins = PlayerPrefs.GetInt("easyWins");
        Shows("EasyWins: Easy: " + (wins + 1), "R", "Mouse0", "Mouse0", "goto Dummie", "V", "", "");
        Shows("2 |", "click SceneLoadingManager.LoadNextLevel");
        Assert.Empty(VariableManger.enemies);
    }

    [Fact]
    public void WinScreenWithoutTextsWarns()
    {
        var log = new System.IO.StringWriter();
        // The stub's Debug.Log writes to Console.Error, so the redirect captures the warning.
        System.Console.SetError(log);
        VariableManger.playerKiller = null;
        SceneManager.LoadScene(3);
        // Cleared after the scene is built but before the next frame, which is when its scripts
        // get Start.
        Host.Active<WinScreenManager>()[0].easyWinScoreUI = null;
        Shows("", "");
        Assert.StartsWith("No UI text", log.ToString());
    }
}
