using UnityEngine;
using UnityEngine.UI;

// Manager for game UI elements
public class UIGameManager : MonoBehaviour
{
    private Slider healthBar;
    private Text killCount;

    void Start()
    {
        healthBar = GameObject.FindGameObjectWithTag("HealthBar").GetComponent<Slider>();
        killCount = GameObject.FindGameObjectWithTag("NumKillsUI").GetComponent<Text>();
    }

    void Update()
    {
        int numKills = VariableManger.enemies.Count - VariableManger.killedEnemies;
        healthBar.value = VariableManger.playerCurrentHealth;
        killCount.text = numKills.ToString();
    }
}
