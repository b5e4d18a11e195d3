/*
 * Updates the flight HUD each frame from the ship's Controller and the world's CelestialMovement,
 * and swaps between the main and map cameras when the map button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class playerUI : MonoBehaviour
{
    public Text Speed;
    public CelestialMovement CM;
    public Slider thrust;
    public Text thrustT;

    private Controller C;
    private Rigidbody rb;

    public Text pitch;
    public Text roll;
    public Text yaw;

    public Button MapB;
    public Camera Main;
    public Camera Map;

    private bool mapClick =false;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        C = GetComponent<Controller>();

        Main.enabled = true;
        Map.enabled = false;

        MapB.onClick.AddListener(changeCam);

    }

    void Update()
    {
        // Rounds to two decimals: 12.3456 becomes 1234.56, rounds to 1235, and shows as 12.35.
        Speed.text = "Speed: " + (Mathf.Round(CM.speed*100f)/100f).ToString() + "m/s";
        // These are quaternion components times 100, not Euler angles.
        pitch.text = (transform.rotation.x*100f) +"°";
        roll.text = (transform.rotation.z * 100f) + "°";
        yaw.text = (transform.rotation.y * 100f) + "°";
        thrust.value = C.currentThrottle;
        thrustT.text = C.currentThrottle + "%";

        // The click only sets a flag; the swap happens here once and the flag clears.
        if (mapClick == true) 
        {
            mapClick = !mapClick;
            Main.enabled = !Main.enabled;
            Map.enabled = !Map.enabled;
        }
    }

    void changeCam()
    {
        mapClick = true;
    }

}
