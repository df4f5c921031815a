using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Managers for the win screen - controls the winscreen UI
public class WinScreenManager : MonoBehaviour
{
    public Text hardWinScoreUI;   // Text objects for win stats
    public Text normalWinScoreUI;
    public Text easyWinScoreUI;

    // Use this for initialization
    void Start()
    {
        // Frees the cursor so the win screen buttons can be clicked.
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        // All three texts must be assigned, or none are filled.
        if (hardWinScoreUI != null && normalWinScoreUI != null && easyWinScoreUI != null)
        {
            // Unset keys read as 0, so no wins shows as Hard: 0.
            hardWinScoreUI.text = "Hard: " + PlayerPrefs.GetInt("hardWins"); // Set it to previous win stats
            normalWinScoreUI.text = "Normal: " + PlayerPrefs.GetInt("normalWins");
            easyWinScoreUI.text = "Easy: " + PlayerPrefs.GetInt("easyWins");
        }
        else
        {
            Debug.LogWarning("No UI text elements detected. Total scores will not be visible on UI");
        }
    }

    // Continually update the win stats
    void Update()
    {
        // Rereads the stored wins every frame; if any text is missing, the warning is logged every
        // frame.
        if (hardWinScoreUI != null && normalWinScoreUI != null && easyWinScoreUI != null)
        {
            hardWinScoreUI.text = "Hard: " + PlayerPrefs.GetInt("hardWins");
            normalWinScoreUI.text = "Normal: " + PlayerPrefs.GetInt("normalWins");
            easyWinScoreUI.text = "Easy: " + PlayerPrefs.GetInt("easyWins");
        }
        else
        {
            Debug.LogWarning("No UI text elements detected. Total scores will not be visible on UI");
        }
    }
}
