using UnityEngine;

public class SolarSystem : MonoBehaviour
{
    private Vector3 oldPos;
    public bool sim;

    public float StartVel = 100f;
    public GameObject light;
    public Material sunMat;

    public string[] names;

    // Start is called before the first frame update
    void Start()
    {
        makeSun();
        for (int i = 0; i < 5; i++)
        {
            makeObj();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The sun is centered on this object and heavy, so it anchors the system.
    /// </summary>
    void makeSun()
    {
        GameObject sun = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        sun.transform.position = transform.position;
        sun.transform.localScale = new Vector3(1000f,1000f,1000f);
        //sim
        oldPos = sun.transform.position + new Vector3(sun.transform.localScale.x / 2, 0, 0);
        Rigidbody oRb = sun.AddComponent<Rigidbody>();
        // With sim off no gravity runs and the bodies are static props.
        if (sim)
        {
            Attractor Gravity = sun.AddComponent<Attractor>();
            Gravity.rb = oRb;
        }
        sun.layer = 9;
        sun.tag = "Celestial Body";
        oRb.mass = 1000f;
        oRb.useGravity = false;
        sun.name = "Sun";
        sun.GetComponent<Renderer>().material = sunMat;
        light.transform.position = sun.transform.position;
        light.transform.SetParent(sun.transform);
        // Position is left free so thrust moves the sun with the world; planets never pull it.
        oRb.constraints = RigidbodyConstraints.None;
    }

    void makeObj()
    {
        GameObject obj = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        // oldPos is advanced inline, so each planet sits 200 to 1000 units farther along x than
        // the last: the first at 200 to 1000 from the sun's surface.
        obj.transform.position = new Vector3(oldPos.x += Random.Range(200f,1000f),oldPos.y,oldPos.z);
        obj.name = names[Random.Range(0,names.Length)];
        obj.transform.parent = gameObject.transform;
        //sim
        Rigidbody oRb = obj.AddComponent<Rigidbody>();
        if (sim)
        {
            Attractor oGravity = obj.AddComponent<Attractor>();
            obj.tag = "Celestial Body";
            // Every planet starts with the same sideways speed along z, which orbits only at the
            // distance that speed suits.
            oRb.velocity = new Vector3(0, 0, StartVel);
            oGravity.rb = oRb;
            // Planets are pulled but do not pull, so only the sun and other attracting bodies
            // shape orbits.
            oGravity.attract = false;
        }
        // The tag is set in both branches so the navigation display finds planets even without
        // sim.
        obj.tag = "Celestial Body";
        obj.layer = 9;
        oRb.useGravity = false;
        //size
        oldPos = obj.transform.position;
        float sca = Random.Range(10f, 60f);
        obj.transform.localScale = new Vector3(sca, sca, sca);
        //color
        obj.GetComponent<Renderer>().material.color = Random.ColorHSV();
    }
}
