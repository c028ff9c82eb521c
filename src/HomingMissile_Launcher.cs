/*
 * Drives a spawned missile. On Start it gathers Enemy-tagged objects, picks the one nearest the
 * Launcher-tagged object, and tweens to that target's position over two seconds with iTween.
 * LateUpdate keeps re-picking the nearest enemy, so the marker on child 0 shows the current
 * choice. The tween destination stays the one set at Start. Any collision destroys the missile and
 * spawns the two effect prefabs.
 */
using UnityEngine;

public class HomingMissile_Launcher : MonoBehaviour
{

    public GameObject closestTarget;
    public GameObject rocketLauncher;
    public GameObject explosiveDamage;
    public GameObject explosion;
    public GameObject noTarget;
    public GameObject[] enemiesInScene;
    public float velocity;
    public bool enemyFound;
    private GameObject nearestEnemy;

    void Start()
    {
        enemiesInScene = GameObject.FindGameObjectsWithTag("Enemy");

        rocketLauncher = GameObject.FindWithTag("Launcher");
        fireRocket();

        flyToClosestTarget();
    }

    void LateUpdate()
    {
        fireRocket();
    }



    void flyToClosestTarget()
    {
        // With no enemies left, closestTarget is noTarget, so the missile flies to that object
        // instead.
        transform.LookAt(closestTarget.transform);
        iTween.MoveTo(gameObject, iTween.Hash(
                     "x", closestTarget.transform.position.x,
                     "y", closestTarget.transform.position.y,
                     "z", closestTarget.transform.position.z,
                     "time", 2f
                     ));
    }

    void fireRocket()
    {
        // Enemies destroyed since Start leave the list.
        enemiesInScene = System.Array.FindAll(enemiesInScene, enemy => enemy != null);
        if (enemiesInScene.Length > 0 && enemiesInScene[0] != null)
        {
            closestTarget = findClosestTarget();
            enemyFound = true;
            closestTarget.transform.GetChild(0).gameObject.SetActive(true);
        }
        else {
            closestTarget = noTarget;
        }
    }



  

    /// <summary>
    /// Compares squared distances from the launcher, not from the missile; these rank the same as
    /// real distances without a square root, so 3 and 4 units become 9 and 16. All markers are
    /// switched off, then only the winner's is turned on.
    /// </summary>
    GameObject findClosestTarget()
    {
        float distance = Mathf.Infinity;

        for (int i=0; i < enemiesInScene.Length; i++)
        {
            Vector3 directionToEnemy = enemiesInScene[i].transform.position - rocketLauncher.transform.position;
            float distSqr = directionToEnemy.sqrMagnitude;
            if ( distSqr < distance)
            {
                nearestEnemy = enemiesInScene[i];
                distance = distSqr;
            }
        }
        for (int i = 0; i < enemiesInScene.Length; i++) {

            enemiesInScene[i].transform.GetChild(0).gameObject.SetActive(false);

        }
        nearestEnemy.transform.GetChild(0).gameObject.SetActive(true);
        return nearestEnemy;
    }

    void OnCollisionEnter(Collision col) {

        if (col.transform.CompareTag("Enemy")) {

            // Enemies take 300 damage; a collision with anything else still explodes the missile.
            col.transform.GetComponent<HealthManager>().applyDamage(300);

        }
       
        if (enemyFound && nearestEnemy != null) {
            nearestEnemy.transform.GetChild(0).gameObject.SetActive(false);
        }

            Instantiate(explosiveDamage, transform.position, transform.rotation);
            Instantiate(explosion, transform.position, transform.rotation);
            Destroy(gameObject);

        
    }


}
