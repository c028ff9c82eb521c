/*
 * When the Player enters this trigger, the level controller starts the pick-up prompt, and this
 * object deactivates 0.2 seconds later, which stops further triggers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HitHint1 : MonoBehaviour {
    public levelController LC;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player")) {
            LC.ShowPickingUp();
            StartCoroutine(DisableGameObject());
        }
    }


    IEnumerator DisableGameObject()
    {
        yield return new WaitForSeconds(0.2f);
        gameObject.SetActive(false);
    }
}
