/*
 * Flies the player ship. Each physics step reads the yaw, roll, pitch and throttle axes, turns the
 * ship with torque and fires matching thruster effects. Forward motion comes from pushing every
 * celestial body backwards through CelestialMovement rather than moving the ship. Space instantly
 * stops rotation, and any collision loads the "Rentry" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Controller : MonoBehaviour
{
    public float torque;
    public Rigidbody rb;

    public float Thrust;
    public GameObject Celestial;
    private Rigidbody cRb;
    public CelestialMovement CM;
    public ParticleSystem engine;
    /// <summary>
    /// Indexes 0 to 3 must exist in both arrays, as stabilize plays all of them.
    /// </summary>
    public ParticleSystem[] RCS1;
    public ParticleSystem[] RCS2;
    public float currentThrottle = 0f;
    private ParticleSystem.MainModule psmain;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        CM = Celestial.GetComponent<CelestialMovement>();
        cRb = Celestial.GetComponent<Rigidbody>();
        psmain = engine.main;
    }

    void FixedUpdate()
    { 
        float yI = Input.GetAxis("Horizontal");
        rb.AddTorque(transform.up * torque * yI);
        float rollI = Input.GetAxis("Roll");
        print(rollI);
        roll(rollI);
        float xI = Input.GetAxis("Vertical");
        pitch(xI);
        float throttle = Input.GetAxis("throttle");
        print(currentThrottle);
        // World thrust is applied on every frame the throttle is above zero, using the throttle
        // from before this frame's change.
        if (currentThrottle != 0)
        {
            // The world is pushed along the ship's rear axis, scaled against the ship's mass, so
            // the ship appears to fly forward.
            CM.addRelativeForce(-transform.forward, Thrust * currentThrottle, rb.mass);

            

        }
            // The throttle axis adds to a stored setting on each step, which is then clamped to
            // 0–100 percent.
            currentThrottle += throttle;
            if (currentThrottle > 100f) currentThrottle = 100f;
            if (currentThrottle < 0) currentThrottle = 0;
            
            // Exhaust lifetime follows the throttle: 100 gives 0.2 seconds and 50 gives 0.1.
            psmain.startLifetime = currentThrottle / 100f * 0.2f;
        
    }

    void Update()
    {
        // Read each frame, as GetKeyDown in FixedUpdate can miss presses between physics steps.
        if (Input.GetKeyDown("space"))
        {
            stabilize();
        }
    }
    void pitch(float input)
    {
        rb.AddTorque(transform.right * torque * input);
        if(input > 0 && !RCS1[0].isPlaying)
        {
            RCS1[0].Play();
            RCS2[0].Play();
        }
        if (input < 0 && !RCS1[1].isPlaying)
        {
            RCS1[1].Play();
            RCS2[1].Play();
        }
    }
    void roll(float input)
    {
        rb.AddTorque(transform.forward * torque * input);
        // Roll fires crossed pairs (RCS1[0] with RCS2[1]) where pitch fires matching ones; a pair
        // only restarts once its RCS1 effect has stopped.
        if (input > 0 && !RCS1[0].isPlaying)
        {
            RCS1[0].Play();
            RCS2[1].Play();
        }
        if (input < 0 && !RCS1[1].isPlaying)
        {
            RCS1[1].Play();
            RCS2[0].Play();
        }
    }
    void stabilize()
    {
        rb.angularVelocity = Vector3.zero;
        RCS1[0].Play();
        RCS1[1].Play();
        RCS1[2].Play();
        RCS1[3].Play();
        RCS2[0].Play();
        RCS2[1].Play();
        RCS2[2].Play();
        RCS2[3].Play();
    }
    void OnCollisionEnter(Collision collision)
    {
        print("Yeet");
        SceneManager.LoadScene("Rentry", LoadSceneMode.Single);
    }
}
