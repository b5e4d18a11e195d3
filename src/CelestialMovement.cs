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
        Vector3 movement = Moveaxis;
        Bodies = GameObject.FindGameObjectsWithTag("Celestial Body");
        

        foreach(GameObject CelestialBody in Bodies)
        {
            GameObject body = CelestialBody.gameObject;
            rb = body.gameObject.GetComponent<Rigidbody>();

            // Each body's mass is overwritten with the caller's mass so the same force moves
            // everything alike.
            rb.mass = mass;
            rb.AddRelativeForce(movement * force);
            // speed keeps the velocity of the last body in the loop, which the display reads as
            // the ship's speed.
            speed = rb.velocity.magnitude;
        }
    }
    public void addForce(Vector3 Moveaxis, float force)
    {
        Vector3 movement = Moveaxis;
        Bodies = GameObject.FindGameObjectsWithTag("Celestial Body");


        foreach (GameObject CelestialBody in Bodies)
        {
            GameObject body = CelestialBody.gameObject;
            rb = body.gameObject.GetComponent<Rigidbody>();

            rb.AddForce(movement * force);
        }
    }
}
