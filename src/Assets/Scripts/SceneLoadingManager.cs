using UnityEngine;
using UnityEngine.SceneManagement;

// Managers for scene loading - Uses UI buttons with execute functions
public class SceneLoadingManager : MonoBehaviour
{
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}



    // Load specific scene
    public void LoadSpecificScene(int index)
    {
        SceneManager.LoadScene(index);
        // LoadScene finishes next frame, so these resets land before the new scene starts.
        LevelManager.gameIsPaused = false;
        VariableManger.ResetAllVariables();
    }

    // Load next scene after current one is won
    public void LoadNextLevel()
    {
        // sceneCount counts loaded scenes, so with one scene loaded this loads build index 2.
        SceneManager.LoadScene(SceneManager.sceneCount + 1);
        LevelManager.gameIsPaused = false;
        VariableManger.ResetAllVariables();
    }
}
