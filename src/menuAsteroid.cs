using UnityEngine;

public class menuAsteroid : MonoBehaviour
{
    private Rigidbody rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        // A single random spin impulse at start; later motion depends on the Rigidbody's drag.
        rb.AddTorque(transform.up * Random.Range(-8.0f, 8.0f));
    }
}
