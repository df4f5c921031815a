/*
 * Escape toggles the static gameIsPaused, which Enemy and GunScript read, and shows or hides the
 * pause panel with it. When enemies have registered and all of them are killed, it saves the win
 * and loads the next build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

// Pauses the game, and wins the level when every enemy is killed
public class LevelManager : MonoBehaviour
{
    public static bool gameIsPaused;
    public GameObject pausePanel;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            gameIsPaused = !gameIsPaused;
            pausePanel.SetActive(gameIsPaused);
        }

        if (VariableManger.enemies.Count > 0 && VariableManger.killedEnemies == VariableManger.enemies.Count)
        {
            VariableManger.SaveWinData();
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }
}
