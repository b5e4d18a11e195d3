/*
 * Simulates mutual gravity: each enabled Attractor joins a shared static list, and on every
 * physics step it pulls each other listed object tagged "Celestial Body" toward itself with an
 * inverse-square force.
 */
using System.Collections.Generic;
using UnityEngine;

public class Attractor : MonoBehaviour
{
    public static List<Attractor> Attractors;
    public Rigidbody rb;
    public float G = 6.674f;
    public bool attract = true;

    void FixedUpdate()
    {
        foreach(Attractor attractor in Attractors)
        {
            if (attractor != this)
            {
                Attract(attractor);
            }
        }
    }

    void OnEnable()
    {
        if(Attractors == null)
        {
            Attractors = new List<Attractor>();
        }
        Attractors.Add(this);
    }

    void OnDisable()
    {
        Attractors.Remove(this);
    }

    void Attract(Attractor objToAttract)
    {
        if (objToAttract.gameObject.tag == "Celestial Body")
        {
            Rigidbody rbToAttract = objToAttract.rb;

            Vector3 direction = rb.position - rbToAttract.position;
            float distance = direction.magnitude;

            if (distance == 0)
            {
                return;
            }
            // With G 6.674, masses 1000 and 0.5 at distance 100, the force is 6.674·500/10000 ≈
            // 0.33.
            float forceMagnitude = G * (rb.mass * rbToAttract.mass) / Mathf.Pow(distance, 2);
            Vector3 force = direction.normalized * forceMagnitude;
            // When false, this object is still pulled by others but pulls nothing itself.
            if (attract)
            {
                rbToAttract.AddForce(force);
            }
        }
    }
}
