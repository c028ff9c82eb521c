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
    void Start () {
       
        pst = bulletTracer.GetComponent<ParticleSystem>();
        var em = pst.emission;
        
        

    }


    void LateUpdate()
    {

       
        if (Physics.Linecast( transform.position, transform.GetChild(0).position, out hit))
        {
            if (hit.transform.CompareTag("Enemy"))
            {
                startFiring(hit.transform.gameObject);
                gunStartFiring = true;

            }
            else {
                gunStartFiring = false;
            }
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




    public void fireButton_State(string temp)
    {

        if (temp.Equals("Down"))
        {
            gunStartFiring = true;

        }
        else if (temp.Equals("Up"))
        {
           
            gunStartFiring = false;
            
        }

    }

    void startFiring(GameObject enemyObject)
    {
        if (!stopping)
        {
            enemyObject.GetComponent<HealthManager>().applyDamage(1);
           
        }

    }



    void playSounds(AudioClip temp)
    {
        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().clip = temp;
            GetComponent<AudioSource>().Play();
        }
    }


}
