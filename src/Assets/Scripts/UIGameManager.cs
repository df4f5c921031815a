/*
 * Copies shared static game state onto the HUD every frame, with the health slider and the
 * remaining enemy count read from VariableManger.
 */
using UnityEngine;
using UnityEngine.UI;

// Manager for game UI elements
public class UIGameManager : MonoBehaviour
{
    private Slider healthBar;
    private Text enemiesLeftText;

    void Start()
    {
        healthBar = GameObject.FindGameObjectWithTag("HealthBar").GetComponent<Slider>();
        enemiesLeftText = GameObject.FindGameObjectWithTag("NumKillsUI").GetComponent<Text>();
    }

    void Update()
    {
        healthBar.value = VariableManger.playerCurrentHealth;
        // Remaining enemies are the registered enemies minus the kills, so 5 enemies with 2 killed
        // shows 3.
        enemiesLeftText.text = (VariableManger.enemies.Count - VariableManger.killedEnemies).ToString();
    }
}
