using UnityEngine;

public class orbitThing : MonoBehaviour
{
    GameObject indicatorObj;
    Rigidbody indicatorRb;
    TrailRenderer indicatorTr;
    Attractor indicatorAt;

    public float startVelX;
    public float startVelY;
    public float startVelZ;
    // Start is called before the first frame update
    void Start()
    {
        createIndicator();
        throwIndicator();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void throwIndicator()
    {
        // Each start velocity is added at once along the object's own axis, setting the launch
        // speed.
        indicatorRb.AddForce(gameObject.transform.right * startVelX, ForceMode.VelocityChange);
        indicatorRb.AddForce(gameObject.transform.up * startVelY, ForceMode.VelocityChange);
        indicatorRb.AddForce(gameObject.transform.forward * startVelZ, ForceMode.VelocityChange);
    }

    void createIndicator()
    {
        indicatorObj = new GameObject("Orbit indicator");
        indicatorObj.transform.position = transform.position;
        // The tag lets attracting bodies pull the indicator, while attract off stops it pulling
        // back.
        indicatorObj.tag = "Celestial Body";
        indicatorRb =indicatorObj.AddComponent<Rigidbody>();
        indicatorAt = indicatorObj.AddComponent<Attractor>();
        indicatorAt.rb = indicatorRb;
        indicatorAt.attract = false;
        indicatorRb.useGravity = false;
        indicatorRb.mass = 1;
        // The trail draws the path the indicator follows, previewing an orbit from this point.
        indicatorTr = indicatorObj.AddComponent<TrailRenderer>();
    }
}
