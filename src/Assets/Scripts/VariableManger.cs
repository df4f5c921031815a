using System.Collections.Generic;
using UnityEngine;

// Static variable manager for different game parameters
public class VariableManger : MonoBehaviour
{
    /// <summary>
    /// Static values persist across scene loads until reset or changed.
    /// </summary>
    public static int activeEnemies = 0; // Number of active enemies
    public static int enemyDamage = 2; // Enemy damage
    public static int playerDamage; // Player damage
    public static int enemyShootDelay = 5; // Number of second delay before enemy starts shooting
    public static int grenadesPlayerHas = 0; // Number of grenades current person has
    public static int killedEnemies = 0; // Number of enemies killed
    public static float grenadeBlastRadius; // The blast radius of the enemies grenade
    public static float mazeSize = 10f; // Current maze size
    public static float playerCurrentHealth; // Players current health
    public static bool activeGrenade = false; // checks to see if any grenades are active in the scene

    public static string gameDifficulty; // Current game difficulty
    public static List<Enemy> enemies = new List<Enemy>(); // List of enemies in the scene
    public static GameObject playerKiller;
    public static GameObject activeGrenadeObject; // Any active grenade in the scene 
    public static List<GameObject> nonEnemiesInScene = new List<GameObject>(); // List of things that are not enemies in the scene. Used for bounds checking

    public static GameObject thisInstance;

    public int totalActiveEnemies;

    public MazeSpawner maze; // MazeSpawner component

    void Awake()
    {
        
    }

    void Start()
    {
        
    }

    // Update is called once per frame - Logs the current values
    void Update()
    {
        // Logs every frame.
        Debug.Log("Values are, maze size: " + mazeSize + " active enemies " + activeEnemies + " enemy damage " + enemyDamage);
    }

    // Change game difficulty to easy through setting variables
    public void Easy()
    {
        activeEnemies = 0;
        mazeSize = 10f; // Small maze
        enemyDamage = 2;
        enemyShootDelay = 5;
        // Prefixes the PlayerPrefs win key, e.g. easyWins, which the win screen reads.
        gameDifficulty = "easy"; // Shows up in key
    }

    // Change game difficulty to normal through setting variables
    public void Normal()
    {
        // Normal leaves enemyShootDelay as the last difficulty set it, 5 after Easy or 3 after
        // Hard.
        activeEnemies = 1;
        mazeSize = 15f; // Medium maze
        enemyDamage = 2;
        gameDifficulty = "normal"; // Shows up in key
    }

    // Change game difficulty to hard through setting variables
    public void Hard()
    {
        activeEnemies = 3;
        mazeSize = 18f; // Largest maze
        enemyDamage = 2;
        enemyShootDelay = 3;
        gameDifficulty = "hard"; // Shows up in key
    }

    // Reset variables back to previous state - This is called when scene is swapped
    public static void ResetAllVariables()
    {
        // The static list outlives the scene, so it must be emptied here.
        enemies.Clear();
        killedEnemies = 0;
        grenadesPlayerHas = 0;

        // Firing chamber is emptied; reserve ammo is 20 for the semi gun and 40 for the auto gun.
        PlayerPrefs.SetInt("NewGun_semi(Clone)_inFiringChamber", 0);
        PlayerPrefs.SetInt("NewGun_semi(Clone)", 20);

        PlayerPrefs.SetInt("NewGun_auto(Clone)_inFiringChamber", 0);
        PlayerPrefs.SetInt("NewGun_auto(Clone)", 40);

    }

    // Save win data to the game's file
    public static void SaveWinData()
    {
        // GetInt gives 0 for a missing key, so the first win stores 1. A null difficulty gives the
        // key Wins.
        PlayerPrefs.SetInt(gameDifficulty + "Wins", PlayerPrefs.GetInt(gameDifficulty + "Wins") + 1);
    }

}
