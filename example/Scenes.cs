// The host's part: the Menu, Game and Rentry scenes built in code, as scene files would hold them.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Clearing first lets Register be called again, as the tests do before each load, without
        // doubling the list; the order fixes the indexes Load uses: Menu 0, Game 1, Rentry 2.
        Engine.scenes.Clear();
        Engine.scenes.Add(("Menu", Menu));
        Engine.scenes.Add(("Game", Game));
        Engine.scenes.Add(("Rentry", Rentry));
    }

    static void Menu()
    {
        Text text = Make<Text>("Loading Text");
        text.text = "Press Space";
        gameLoader loader = Make<gameLoader>("Loader");
        // Index 1 points the loader at the Game scene.
        SetSerialized(loader, "scene", 1);
        SetSerialized(loader, "loadingText", text);
        // Three spheres at x 0, 40 and 80, z 100: with scale 1 each collider has radius 0.5, so
        // they sit far apart and never touch.
        for (int i = 0; i < 3; i++)
        {
            GameObject asteroid = GameObject.CreatePrimitive(PrimitiveType.Sphere);
            asteroid.transform.position = new Vector3(i * 40, 0, 100);
            asteroid.AddComponent<Rigidbody>().useGravity = false;
            asteroid.AddComponent<menuAsteroid>();
        }
    }

    static void Game()
    {
        GameObject celestial = new GameObject("Celestial");
        celestial.AddComponent<Rigidbody>().useGravity = false;
        CelestialMovement movement = celestial.AddComponent<CelestialMovement>();

        GameObject player = new GameObject("Player");
        player.transform.position = new Vector3(-2066, -775, -1030);
        player.AddComponent<Rigidbody>().useGravity = false;
        player.AddComponent<SphereCollider>();
        Controller controller = player.AddComponent<Controller>();
        controller.torque = 1;
        controller.Thrust = 0.5f;
        controller.Celestial = celestial;
        // Child puts each part at the ship's position and parents it, so the parts move with the
        // ship.
        controller.engine = Child(player, "Engine").AddComponent<ParticleSystem>();
        // The trailing space in the prefix gives the four thrusters the names RCS1 0 to RCS1 3.
        controller.RCS1 = Thrusters(player, "RCS1 ");
        controller.RCS2 = Thrusters(player, "RCS2 ");

        playerUI ui = player.AddComponent<playerUI>();
        ui.Speed = Make<Text>("Speed");
        ui.pitch = Make<Text>("Pitch");
        ui.roll = Make<Text>("Roll");
        ui.yaw = Make<Text>("Yaw");
        ui.thrustT = Make<Text>("Throttle");
        ui.thrust = Make<Slider>("Thrust");
        ui.MapB = Make<Button>("Map");
        ui.Main = Make<Camera>("Main Camera");
        ui.Map = Make<Camera>("Map Camera");
        ui.Map.gameObject.AddComponent<lookAT>();
        ui.CM = movement;

        targetManager target = player.AddComponent<targetManager>();
        target.closestArrow = Child(player, "Arrow");
        target.objText = Make<Text>("Closest");

        orbitThing orbit = Make<orbitThing>("Orbit Preview");
        orbit.transform.position = new Vector3(700, 0, 0);
        orbit.startVelZ = 50;

        SolarSystem system = Make<SolarSystem>("Solar System");
        system.sim = true;
        system.names = new[] { "Mercury", "Venus", "Earth", "Mars", "Jupiter" };
        system.light = new GameObject("Light");
        system.sunMat = new Material();

        // Instantiate names copies of the asteroid template Asteroid(Clone), the name the tests
        // look for.
        AsteroidGen field = Make<AsteroidGen>("Asteroid Field");
        field.startPos = new GameObject("Field Start");
        field.endPos = new GameObject("Field End");
        field.endPos.transform.position = new Vector3(100, 100, 100);
        // CreatePrimitive gives the template a Renderer and a SphereCollider but no Rigidbody;
        // Step skips sphere pairs where neither has a body, so the template reports touches only
        // with bodies.
        field.asteroid = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        field.asteroid.name = "Asteroid";
        field.asteroid.transform.position = new Vector3(0, 5000, 0);
    }

    static void Rentry()
    {
        GameObject capsule = new GameObject("Capsule");
        rentry reentry = capsule.AddComponent<rentry>();
        reentry.rb = capsule.AddComponent<Rigidbody>();
        reentry.ps = Child(capsule, "Flames").AddComponent<ParticleSystem>();
        reentry.ps.Play();
        reentry.chute = Child(capsule, "Chute");
    }

    /// <summary>
    /// AddComponent wakes a MonoBehaviour at once, but during Engine.Load wakes are queued and run
    /// after the whole scene is built, so the fields these builders set are already in place when
    /// Awake and OnEnable run.
    /// </summary>
    static T Make<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.position = parent.transform.position;
        // The position is set before parenting; since Transform keeps world positions, the child
        // stays at the parent's spot and is carried by its later moves.
        child.transform.SetParent(parent.transform);
        return child;
    }

    static ParticleSystem[] Thrusters(GameObject ship, string name)
    {
        return Enumerable.Range(0, 4).Select(i => Child(ship, name + i).AddComponent<ParticleSystem>()).ToArray();
    }

    // A scene sets [SerializeField] private fields the way the engine does, by reflection.
    static void SetSerialized(object target, string field, object value)
    {
        // GetField with these flags finds non-public instance fields only; a misspelled name gives
        // null and SetValue then throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
