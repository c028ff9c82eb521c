/*
 * Destroys its own GameObject two seconds after Start, so a spawned instance removes itself
 * without other code tracking it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HitParticles_Enabler : MonoBehaviour {
	// Use this for initialization
	
    void Start()
    {
        StartCoroutine(delayed_DestorySparks());
    }
	
	IEnumerator delayed_DestorySparks()
    {
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }
}
