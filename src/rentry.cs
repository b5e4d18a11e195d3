/*
 * Plays a descent: the chute starts hidden, the particle effect stops after five seconds, and
 * after five more, heavy drag slows the body.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class rentry : MonoBehaviour
{
    public ParticleSystem ps;
    public Rigidbody rb;
    public GameObject chute;

    void Awake()
    {
        chute.SetActive(false);
        StartCoroutine(Rentry());
    }

    IEnumerator Rentry()
    {
        yield return new WaitForSeconds(5);
        ps.Stop();
        yield return new WaitForSeconds(5);
        rb.drag = 40f;
    }  
}
