// Plays the editor's part (the scenes) and the player's (typed lines)
using System;
using System.Linq;
using Crazy;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    // The scenes of the build
    public static void BuildScenes()
    {
        // The order of this list is the build index: 0 splash, 1 menu, 2 level, 3 win screen.
        // LoadScene(n) runs entry n, so LevelManager's buildIndex + 1 moves from the level to the
        // win screen.
        Host.scenes =
        [
            () => Add<LoadNextScene>("Spinner").gameObject.AddComponent<Image>().gameObject.AddComponent<RotateImage>(),
            () => Add<VariableManger>("Menu").gameObject.AddComponent<SceneLoadingManager>(),
            Level,
            WinScreen
        ];
    }

    static void Level()
    {
        Add<Camera>("Camera", "MainCamera");
        PlayerEvent player = Add<PlayerEvent>("Player", "Player");
        GameObject body = player.gameObject;
        GunInventory inventory = body.AddComponent<GunInventory>();
        // Must match the template name passed to Host.Prefab below, because GunInventory loads
        // guns through Resources.Load; that happens in Start at the first frame, after the scene
        // is built.
        inventory.gunsIHave.Add("NewGun_auto");
        inventory.gunIcons = [Add<Image>("AutoIcon"), Add<Image>("RifleIcon")];
        body.AddComponent<Collider>();
        player.injuredAudio = body.AddComponent<AudioSource>();
        player.normalBreathing = body.AddComponent<AudioSource>();
        player.deathPanel = Add<Image>("DeathPanel", active: false).gameObject;
        player.deathCam = Add<Camera>("DeathCamera", active: false);
        player.injuryPanel = Add<Image>("InjuryPanel");
        player.pickupAlertText = Add<Text>("PickupAlert");
        player.grenadePrefab = Host.Prefab(Add<Rigidbody>("Grenade").gameObject);
        // Prefab returns the same object, so the GunScript added here lands on the template; each
        // clone is named NewGun_auto(Clone), the key GunScript saves its bullets under.
        Host.Prefab(Add<Animator>("NewGun_auto", "Weapon").gameObject).AddComponent<GunScript>().currentStyle = GunStyles.automatic;
        Host.Prefab(Add<Animator>("NewGun_semi", "Weapon").gameObject).AddComponent<GunScript>();
        Add<Slider>("Health", "HealthBar");
        Add<Text>("EnemiesLeft", "NumKillsUI");
        Add<UIGameManager>("HUD");
        Add<LevelManager>("LevelManager").pausePanel = Add<Image>("PausePanel", active: false).gameObject;
        MazeSpawner maze = Add<MazeSpawner>("Maze", x: 100, z: 100);
        maze.wallPrefab = Host.Prefab(new GameObject("Wall"));
        // The template leaves the scene, so its Start never runs and it is never counted as an
        // enemy.
        maze.enemyPrefab = Host.Prefab(Add<Enemy>("Enemy").gameObject);
        Add<VariableManger>("VariableManger").maze = maze;
        Add<Enemy>("Enemy", z: 8);
        Add<Enemy>("Dummie", "Dummie", x: 30);
        Add<Collider>("Grenades", "GrenadePickup", x: -20);
        Add<Collider>("Rifle", "RiflePickup", z: -20);
        Add<Collider>("Ammunition", "AmmoPickup", -20, -20);
    }

    static void WinScreen()
    {
        WinScreenManager win = Add<SceneLoadingManager>("WinScreen").gameObject.AddComponent<WinScreenManager>();
        win.hardWinScoreUI = Add<Text>("HardWins");
        win.normalWinScoreUI = Add<Text>("NormalWins");
        win.easyWinScoreUI = Add<Text>("EasyWins");
    }

    // An object with a component; an enemy also gets a Collider
    static T Add<T>(string name, string tag = "Untagged", float x = 0, float z = 0, bool active = true) where T : Component, new()
    {
        GameObject thing = new GameObject(name) { tag = tag, activeSelf = active };
        thing.transform.position = new Vector3(x, 0, z);
        // Raycasts and trigger checks see only Collider components, so without it an enemy could
        // not be shot.
        if (typeof(T) == typeof(Enemy))
            thing.AddComponent<Collider>();
        return thing.AddComponent<T>();
    }

    static Transform Find(string name) => Host.Active<Transform>().First(found => found.name == name);

    // One typed line, then the scene's index and active UI
    public static string Play(string line)
    {
        // An empty line yields no words, so FirstOrDefault is null and the default branch plays
        // one frame with no keys.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "wait":
                // Ticks until the elapsed frames reach the seconds given: at 0.1 per frame, wait 1
                // plays ten frames.
                for (int frame = 0; frame * Time.deltaTime < float.Parse(words[1]); frame++)
                    Host.Tick();
                break;
            case "goto":
                // Moves the player and the main camera without playing a frame, so the screen
                // returned still shows the state before the move.
                GameObject.FindGameObjectWithTag("Player").transform.position = Camera.main.transform.position = Find(words[1]).position;
                break;
            case "aim":
                Camera.main.transform.LookAt(Find(words[1]));
                break;
            case "click":
                string[] button = words[1].Split('.');
                // For example, click SceneLoadingManager.LoadSpecificScene 2 calls that method
                // with the int 2 on the first active script of that class name; only int arguments
                // can be passed.
                Host.Call(Host.Active<MonoBehaviour>().First(script => script.GetType().Name == button[0]), button[1], words.Skip(2).Select(int.Parse).Cast<object>().ToArray());
                break;
            default:
                // Each word must be a KeyCode name, as in R or Mouse0 Alpha1; all of them are down
                // in the same frame.
                Host.Tick(words.Select(Enum.Parse<KeyCode>).ToArray());
                break;
        }
        // Build index first, then each active Text or Slider with its value and each Image by
        // name, as in 0 | Spinner.
        string screen = SceneManager.GetActiveScene().buildIndex.ToString();
        foreach (Component element in Host.Active<Component>().Where(element => element is Text or Slider or Image))
            screen += " | " + element.name + (element is Text text ? ": " + text.text : element is Slider slider ? ": " + slider.value : "");
        return screen;
    }

    static void Main()
    {
        BuildScenes();
        SceneManager.LoadScene(0);
        for (string line = ""; line != null; line = Console.ReadLine())
            Console.WriteLine(Play(line));
    }
}
