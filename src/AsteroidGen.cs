/*
 * Fills a box with asteroids once at scene start. The box size is the gap between the two marker
 * objects, and a grid with spacing step is walked through it. Each cell spawns a spinning,
 * randomly scaled asteroid with probability chance.
 */
using UnityEngine;

public class AsteroidGen : MonoBehaviour
{
    public GameObject startPos;
    public GameObject endPos;
    public GameObject asteroid;
    public float chance = 0.1f;
    public int step = 5;
    private Vector3 difference;

    void Start()
    {
        difference = endPos.transform.position - startPos.transform.position;
        gen();
        // Done after gen, so the asteroids, placed around the world origin as children, shift
        // along with this parent.
        transform.position = new Vector3(-2116, -825, -1007);
    }

    void Update()
    {
        
    }

    void gen()
    {
        print("make!");
        print(difference.y);
        print(difference.x);
        print(difference.z);

        // Cells sit at 0, step, 2·step and so on below each extent, so a y gap of 20 with step 5
        // gives layers 0, 5, 10 and 15; a zero or negative extent gives none.
        for(int i = 0; i < difference.y; i += step)
        {
            for(int j = 0; j < difference.z; j += step)
            {
                for(int k = 0; k < difference.x; k += step)
                {
                    if(Random.value < chance)
                    {
                        GameObject astThing = Instantiate(asteroid, new Vector3(k, i, j), Quaternion.identity);
                        astThing.transform.SetParent(gameObject.transform);
                        astThing.tag = "Celestial Body";
                        astThing.layer = 9;
                        Rigidbody rb = astThing.AddComponent<Rigidbody>();
                        rb.useGravity = false;
                        rb.drag = 0.001f;
                        rb.mass = 0.5f;
                        rb.AddTorque(transform.up * Random.Range(-8.0f, 8.0f));
                        float sca = Random.Range(7.0f, 15.0f);
                        astThing.transform.localScale =  new Vector3(sca,sca,sca);
                    }
                }
            }
        }
    }
}
