/*
 * After a delay set in the Inspector, loads the scene whose build index follows the active one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Crazy
{
    public class LoadNextScene : MonoBehaviour
    {
        [SerializeField]
        private float withDelay = 2;

        void Start()
        {
            // Invoke finds the method by this string, so renaming loadNextScene breaks the load.
            Invoke("loadNextScene", withDelay);
        }

        void loadNextScene()
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
	}
}
