/*
 * Each frame points an arrow at the nearest object tagged "Celestial Body" and shows its name.
 */
using UnityEngine;
using UnityEngine.UI;

public class targetManager : MonoBehaviour
{
    public GameObject closestArrow;
    public Text objText;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        closestArrow.transform.LookAt(FindClosestObj().transform,Vector3.forward);
    }
    public GameObject FindClosestObj()
    {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("Celestial Body");
        GameObject closest = null;
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            // Squared distances sort the same as real ones and skip the square root; on a tie, the
            // first one found stays.
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {
                closest = go;
                distance = curDistance;
            }
        }
        // Needs at least one tagged object, or closest is still null here.
        objText.text = "Closest Object: " + closest.name;
        return closest;
    }
}
