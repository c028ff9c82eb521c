/*
 * Fires a rocket from a UI button: each click plays the fire sound at once and spawns one rocket
 * prefab at the spawn point half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LauncherMechanics_Handler : MonoBehaviour {

    public GameObject rocketSpawn_Point;
    public GameObject launcherButton;
    public GameObject rocket;
    public bool wasFired;
    public bool onceCall;
    public AudioSource fireRocket;
    public Collider Player;

    // Use this for initialization
    void Start () {


    }
	
	// Update is called once per frame
	void Update () {
    

	}

    public void rocketLauncher_Clicked()
    {
        wasFired = true;
       
        onceCall = true;
        StartCoroutine(delayed_TextON_OFF());
        StartCoroutine(delayedRocketFire());
    }

    IEnumerator delayedRocketFire()
   {
        fireRocket.Play();
            yield return new WaitForSeconds(0.5f);
            // The rocket takes its prefab's own rotation, not the spawn point's, so its facing is
            // set in the prefab.
            Instantiate(rocket, rocketSpawn_Point.transform.position, rocket.transform.rotation);
    }

   IEnumerator delayed_TextON_OFF()
    {
        yield return new WaitForSeconds(2);
        yield return new WaitForSeconds(1);
        StartCoroutine(delayed_TextON_OFF());
    }
}
