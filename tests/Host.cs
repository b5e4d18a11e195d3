// Shared by the tests: the engine's state is global, so they run one at a time.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
    public static void Load(int scene)
    {
        // Scenes are registered again because the list is static; Register clears it first.
        Scenes.Register();
        Engine.Load(scene);
    }

    public static void Game()
    {
        Load(1);
        // One frame runs every Start before a test looks at the scene.
        Program.Play("");
    }

    /// <summary>
    /// Throws if no active object has the name.
    /// </summary>
    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static GameObject[] Planets()
    {
        Transform system = GameObject.Find("Solar System").transform;
        // Only bodies tagged Celestial Body and parented directly to Solar System count.
        return GameObject.FindGameObjectsWithTag("Celestial Body").Where(b => b.transform.parent == system).ToArray();
    }

    public static void AssertFacing(Transform from, Transform target)
    {
        Assert.Equal(0, (from.forward - (target.position - from.position).normalized).magnitude, 1e-3);
    }
}
