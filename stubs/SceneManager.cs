// Stand-in for the Unity engine: scene loading.
using System.Linq;

namespace UnityEngine.SceneManagement;

public record struct Scene(int buildIndex);

public static class SceneManager
{
    public static int sceneCount => 1;
    public static Scene GetActiveScene() => new(Host.scene);

    // Destroys every object, then builds the scene
    public static void LoadScene(int sceneBuildIndex)
    {
        // Loads at once; Unity waits a frame.
        var old = Host.objects.SelectMany(o => o.components).ToList();
        Host.objects.Clear();
        old.ForEach(component => Host.Call(component, "OnDestroy"));
        Host.scene = sceneBuildIndex;
        Host.scenes[sceneBuildIndex]();
    }
}
