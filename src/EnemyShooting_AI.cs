/*
 * Drives a shooting enemy each frame. It measures its distance to the player; within 30 units it
 * faces the player and fires when a line cast reaches something tagged Player, and otherwise it
 * walks a waypoint route with a navigation agent. Firing takes 0.1 health per frame from the
 * player's HealthManager and turns on the muzzle flash and the tracer particles; leaving range
 * turns them off. The script removes itself once the player's HealthManager reports isDead, and it
 * sets died once its own health falls below 1.
 */
using UnityEngine;
using System.Collections;

public class EnemyShooting_AI : MonoBehaviour {

    public UnityEngine.AI.NavMeshAgent agent;
    public bool stop;
    public bool detected;
    public bool onceAdder;
    public bool petroling;
    public bool pingPong;
    public bool died;

    public float currentDistance_FromPlayer;

    public GameObject player;
    public GameObject enemyGun;
    public GameObject rayCast_Origin;
    public GameObject rayCast_Destination;
    public GameObject muzzleFlash;
    public GameObject bulletTracer;

    public Animation anim;
    public string envTag;
    public ParticleSystem pst;
    RaycastHit hit;

    //PetrollingArea
    public GameObject[] patrollingArea;
    public int currentWaypoint_number;

    private bool once;

    // Use this for initialization
    void Start () {
        anim = GetComponent<Animation>();
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        // Assumes the gun is this object's fourth child, so reordering the children changes which
        // object is taken.
        enemyGun = this.transform.GetChild(3).gameObject;
        // The line cast aims at the player object itself, so player must be assigned in the
        // Inspector before Start runs.
        rayCast_Destination = player;
        pst = bulletTracer.GetComponent<ParticleSystem>();

    }
	
	// Update is called once per frame
	void LateUpdate () {
	
        if(player.GetComponent<HealthManager>().isDead && !once)
        {
            once = true;
            // Destroy removes this component only at the end of the frame, so the rest of this
            // LateUpdate still runs once more.
            Destroy(GetComponent<EnemyShooting_AI>());
        }
        
        if(player!=null && !player.GetComponent<HealthManager>().isDead)
        {
             currentDistance_FromPlayer = Vector3.Distance(gameObject.transform.position, player.transform.position);
        }



        // Within 30 units the enemy turns to face the player. Detection itself has no
        // line-of-sight test; the line cast below only decides whether the enemy fires.
        if (currentDistance_FromPlayer < 30.0f && player != null && !player.GetComponent<HealthManager>().isDead)
        {
            transform.LookAt(player.transform);
            detected = true;
        }
        else {
            detected = false;
            // Patrolling walks all the way to each waypoint again.
            agent.stoppingDistance = 0;
            // EmissionModule is a struct that forwards to the particle system, so setting enabled
            // on this local copy still takes effect.
            ParticleSystem.EmissionModule emission = pst.emission;
            emission.enabled = false;
            muzzleFlash.GetComponent<MeshRenderer>().enabled = false;

            if (petroling)
            {
                bool reachedWaypoint = false;
                if (currentWaypoint_number < patrollingArea.Length)
                {
                    // A waypoint counts as reached within a tenth of a unit of its z alone, so x and y
                    // are ignored.
                    if (Mathf.Abs(transform.position.z - patrollingArea[currentWaypoint_number].transform.position.z) < 0.1f)
                    {
                        currentWaypoint_number++;
                        reachedWaypoint = true;
                    }
                }
                // Without pingPong the route ends at the last waypoint.
                if (!reachedWaypoint && currentWaypoint_number < patrollingArea.Length)
                {
                    // A new walk clip is picked only when neither is playing.
                    if (!anim.IsPlaying("walkAndLook") && !anim.IsPlaying("walk"))
                    {
                        // Random.Range with int bounds excludes the max, so 0 and 1 are equally likely.
                        if (Random.Range(0, 2) == 1)
                        {
                            anim.Play("walkAndLook");
                        }
                        else {
                            anim.Play("walk");
                        }
                    }
                    // The destination is sent again every frame while the enemy patrols toward the
                    // current waypoint.
                    agent.SetDestination(patrollingArea[currentWaypoint_number].transform.position);
                }

                // With pingPong, the route wraps to waypoint 0 instead of reversing. For example,
                // with 3 waypoints, reaching index 2 raises the number to 3, which equals Length,
                // so it resets to 0.
                if (currentWaypoint_number == patrollingArea.Length && pingPong)
                {
                    currentWaypoint_number = 0;
                }
            }
            
        }

        if (detected)
        {
            // Setting stoppingDistance to the current distance makes the agent treat its present
            // spot as close enough, so it holds position while it fires.
            agent.stoppingDistance = currentDistance_FromPlayer;

            // The cast stops at the first collider between the origin and the player, so any
            // collider in between blocks the shot.
            if (Physics.Linecast(rayCast_Origin.transform.position, rayCast_Destination.transform.position, out hit)) {
                if (hit.transform.CompareTag("Player"))
                {
                    // An enemy that died earlier this frame no longer fires.
                    if (!died && !GetComponent<HealthManager>().isDead)
                    {
                        startFiring();
                    }
                    
                }
            }
            Debug.DrawLine(rayCast_Origin.transform.position, rayCast_Destination.transform.position, Color.red);
        }

        // Below 1 health, this clears the player's applyingDamage flag, which lets the player's
        // HealthManager fade out and hide its damage overlay.
        if (GetComponent<HealthManager>().totalHealth < 1.0f)
        {
            player.GetComponent<HealthManager>().applyingDamage = false;
            died = true;
        }


	}

    IEnumerator delayedAdder()
    {
        onceAdder = true;
        yield return new WaitForSeconds(2.0f);
        onceAdder = false;

    }


    void startFiring()
    {
        // Starting the clip only when it is not already playing lets the shooting clip run to its
        // end instead of restarting every frame.
        if (!anim.IsPlaying("shooting"))
        {
            anim.Play("shooting");
        }

        ParticleSystem.EmissionModule emission = pst.emission;
        emission.enabled = true;

        bulletTracer.transform.LookAt(player.transform);
        muzzleFlash.GetComponent<MeshRenderer>().enabled = true;
        // Turns the flash by 1 to 4 degrees each frame (the int Range excludes 5) so that it
        // flickers.
        muzzleFlash.transform.localEulerAngles = new Vector3(muzzleFlash.transform.localEulerAngles.x, muzzleFlash.transform.localEulerAngles.y + Random.Range(1, 5), muzzleFlash.transform.localEulerAngles.z);
        player.GetComponent<HealthManager>().applyingDamage = true;
         // This is called every frame while the enemy fires, so the damage rate depends on frame
         // rate: at 60 frames per second, 0.1 per frame comes to 6 health per second.
         player.GetComponent<HealthManager>().applyDamage(0.1f);
    }

   

}
