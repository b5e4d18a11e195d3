// Stand-in for the Unity engine: scene loading, which the frame loop carries out at the end of the frame.
namespace UnityEngine.SceneManagement;

public enum LoadSceneMode
{
    Single
}

public struct Scene
{
    public string name;
}

public static class SceneManager
{
    public static Scene GetActiveScene() => new Scene { name = Engine.scenes[Engine.active].name };

    public static void LoadScene(string sceneName, LoadSceneMode mode)
    {
        Engine.pending = new AsyncOperation { scene = Engine.scenes.FindIndex(s => s.name == sceneName) };
    }
}
