/*
 * Fires a minigun along a line from this object to its first child, checked each frame. An
 * enemyTag object on that line takes damage at most once per customFire_delay. Any other object on
 * the line stops the gun even while the fire button is held, and a clear line fires only while the
 * button is held. Firing turns on the tracer particles and looping audio; stopping turns both off.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MiniGun_FireScript_Handler : MonoBehaviour {

    public string enemyTag, envTag;
    RaycastHit hit;
    public GameObject bulletTracer;
    public float customFire_delay;
    public  bool firing, stopping;
    public AudioClip miniGunFiring;
    private ParticleSystem pst;
    public bool gunStartFiring;
    bool fireButtonDown;
    float nextFireTime;
    void Start () {
       
        pst = bulletTracer.GetComponent<ParticleSystem>();
        
        

    }


    void LateUpdate()
    {

       
        if (Physics.Linecast( transform.position, transform.GetChild(0).position, out hit))
        {
            if (hit.transform.CompareTag(enemyTag))
            {
                startFiring(hit.transform.gameObject);
                gunStartFiring = true;

            }
            else {
                gunStartFiring = false;
            }
        }
        else {
            // With nothing in line, the gun fires only while the fire button is held.
            gunStartFiring = fireButtonDown;
        }


        Debug.DrawLine(transform.position, transform.GetChild(0).position, Color.red);

        if (gunStartFiring)
        {
            firing = true;
            stopping = false;

            var emission = pst.emission;
            emission.enabled = true;
      
        
            playSounds(miniGunFiring);
        } 
        else if(!gunStartFiring)
        {
            firing = false;
            stopping = true;
            if (GetComponent<AudioSource>().isPlaying) {
                GetComponent<AudioSource>().Stop();
            }
           var emission = pst.emission;
            emission.enabled = false;
            GetComponent<AudioSource>().clip = null;
        }



   
    }




    public void fireButton_State(string state)
    {

        if (state.Equals("Down"))
        {
            // LateUpdate overwrites gunStartFiring every frame, so fireButtonDown is what carries
            // the held state.
            gunStartFiring = fireButtonDown = true;

        }
        else if (state.Equals("Up"))
        {
           
            gunStartFiring = fireButtonDown = false;
            
        }

    }

    /// <summary>
    /// stopping still holds the previous frame's value here. On the first frame an enemy appears
    /// after the gun had stopped, no damage is dealt; it lands the next frame.
    /// </summary>
    void startFiring(GameObject enemyObject)
    {
        // Each round lands customFire_delay after the one before.
        if (!stopping && Time.time >= nextFireTime)
        {
            nextFireTime = Time.time + customFire_delay;
            enemyObject.GetComponent<HealthManager>().applyDamage(1);
           
        }

    }



    void playSounds(AudioClip clip)
    {
        // Starts the clip only when nothing is playing, so it is not restarted every frame.
        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().clip = clip;
            GetComponent<AudioSource>().Play();
        }
    }


}
