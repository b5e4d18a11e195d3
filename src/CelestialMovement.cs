using UnityEngine;

public class CelestialMovement : MonoBehaviour
{
    public GameObject[] Bodies;
    private Rigidbody rb;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The ship never moves; thrust is applied in reverse to every celestial body, so the world
    /// moves past the player.
    /// </summary>
    public void addRelativeForce(Vector3 Moveaxis, float force, float mass)
    {
        Bodies = GameObject.FindGameObjectsWithTag("Celestial Body");
        

        foreach(GameObject CelestialBody in Bodies)
        {
            rb = CelestialBody.GetComponent<Rigidbody>();

            // The force is scaled by the body's mass over the caller's, so everything moves
            // alike in world space and keeps its own mass.
            rb.AddForce(Moveaxis * (force * rb.mass / mass));
            // speed keeps the velocity of the last body in the loop, which the display reads as
            // the ship's speed.
            speed = rb.velocity.magnitude;
        }
    }
    public void addForce(Vector3 Moveaxis, float force)
    {
        Bodies = GameObject.FindGameObjectsWithTag("Celestial Body");


        foreach (GameObject CelestialBody in Bodies)
        {
            rb = CelestialBody.GetComponent<Rigidbody>();

            rb.AddForce(Moveaxis * force);
        }
    }
}
