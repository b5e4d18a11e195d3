using UnityEngine;

public class lookAT : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Searches by name every frame; the object named Player must exist.
        transform.LookAt(GameObject.Find("Player").transform, Vector3.up);
    }
}
