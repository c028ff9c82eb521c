/*
 * Tracks health for the player or for an enemy and lowers it through applyDamage. It runs death
 * once: it plays the death sound and the dead animation, then either shows the level-fail dialog
 * for the player or reports the enemy's death to LevelConroller2. While damage keeps arriving, a
 * repeating two-second coroutine keeps damageDelay on, so LateUpdate slowly raises the damage
 * overlay's alpha. Once applyingDamage and damageDelay are both off, LateUpdate clears the overlay
 * and hides it. isCallOnce, set by die, shuts off LateUpdate's work and applyDamage from then on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HealthManager : MonoBehaviour {

    public float totalHealth;
    public AudioClip dieSound;
    public bool once;
    public bool explosionDamageOnce;
    public bool applyingDamage;
    public bool damageDelay;
    public bool isPlayer;
    public bool isDead;
    public bool onceDead;
    public bool onceFail;
    public GameObject damageImage;
    float maxHealth;

    public Image HealthFiller;
    public GameObject player;
    bool oneLoop;

    private bool isCallOnce;

    void Awake()
    {
        // maxHealth records the Inspector value of totalHealth at Awake, so the health bar starts
        // full.
        maxHealth = totalHealth;
    }
	
	// Update is called once per frame
	void LateUpdate () {

        if (!isCallOnce)
        {
            // Health at or below zero triggers die from here, even when no further applyDamage
            // call comes.
            if (totalHealth <= 0 && !once)
            {
                once = true;
                die();
            }

            if (damageImage != null && applyingDamage && damageDelay)
            {
                // Adds 0.001 alpha per frame, so an overlay that starts at 0 becomes fully opaque
                // after 1000 frames of sustained damage.
                damageImage.GetComponent<Image>().color = new Color(damageImage.GetComponent<Image>().color.r, damageImage.GetComponent<Image>().color.g, damageImage.GetComponent<Image>().color.b, damageImage.GetComponent<Image>().color.a + 0.001f);
            }
            else if (damageImage != null && !applyingDamage && !damageDelay)
            {
                StopCoroutine("delayed_Damage");
                damageImage.GetComponent<Image>().color = new Color(damageImage.GetComponent<Image>().color.r, damageImage.GetComponent<Image>().color.g, damageImage.GetComponent<Image>().color.b, 0);
                damageImage.SetActive(false);
            }

            

        }


    }

    IEnumerator delayed_Damage()
    {
        // While applyingDamage stays true, the coroutine restarts itself every two seconds,
        // briefly clearing damageDelay between runs. Once applyingDamage is false, it clears
        // damageDelay and ends, which lets LateUpdate hide the overlay.
        if (applyingDamage)
        {
            damageDelay = true;
            yield return new WaitForSeconds(2.0f);
            damageDelay = false;
            StartCoroutine(delayed_Damage());
        }
        else {
            damageDelay = false;
            yield return new WaitForSeconds(0.01f);
        }
    }


    public void UpdateHealth()
    {
        // For example, a starting health of 100 followed by 25 damage gives a fill of 0.75.
        HealthFiller.fillAmount = totalHealth / maxHealth;
    }

    public void applyDamage(float damageAmount)
    {
        if (!isCallOnce)
        {
            // Health can dip below zero: 0.05 minus 0.1 leaves -0.05. The next call then takes the
            // else branch and runs die, guarded by onceDead.
            if (totalHealth > 0)
            {
                totalHealth -= damageAmount;
                // Only the object tagged Player updates a fill bar, so enemies need no
                // HealthFiller.
                if (transform.CompareTag("Player"))
                {
                    UpdateHealth();
                }

                applyingDamage = true;
                if (damageImage != null)
                {
                    damageImage.SetActive(true);
                    // One loop at a time: a running loop keeps damageDelay on.
                    if (!damageDelay)
                    {
                        StartCoroutine(delayed_Damage());
                    }
                }
            }
            else if (!onceDead)
            {
                onceDead = true;
                die();
            }
        }

    }

    void die()
    {
        if (!isCallOnce)
        {
            // Set first so that die, applyDamage and LateUpdate all do nothing from here on, even
            // though both LateUpdate and applyDamage can reach die.
            isCallOnce = true;
            // When dieSound is set, the object needs an AudioSource component.
            if (dieSound != null && !GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().clip = dieSound;
                GetComponent<AudioSource>().Play();
            }

            if (GetComponent<Animation>() != null && !GetComponent<Animation>().IsPlaying("dead"))
            {
                GetComponent<Animation>().Play("dead");

                // The player's fail path appears twice, once inside the animation check and once
                // outside it. onceFail ensures that only the first of the two starts the fail
                // dialog.
                if ((gameObject.CompareTag("Player") && !onceFail))
                {
                    onceFail = true;
                    isDead = true;
                    StartCoroutine(ShowLevelfailDialog());
                }
            }
                // An enemy's death is counted with or without an Animation component.
                if (!gameObject.CompareTag("Player"))
                {
                    Debug.Log("health manager");
                    // Each enemy reports its death only once, because isCallOnce guards die; the
                    // lookup needs a LevelConroller2 in the scene.
                    FindObjectOfType<LevelConroller2>().EnemyDead();
                    isDead = true;
                }
                if (gameObject.CompareTag("Player") && !onceFail)
                {
                    onceFail = true;
                    isDead = true;
                    StartCoroutine(ShowLevelfailDialog());
                }

                // Objects marked isPlayer survive this step, while enemies are destroyed two
                // seconds after dying.
                StartCoroutine(delayedDestroy());
        }
    }

    IEnumerator ShowLevelfailDialog()
    {
        yield return new WaitForSeconds(1.0f);
        FindObjectOfType<LevelConroller2>().showLevelFail();
    }
    public void explosionDamage(float damageAmount)
    {
        // Lets at most one explosion hit land every three seconds: explosionDamageOnce blocks
        // further calls until delayedExplosion_Disabler clears it.
        if (!explosionDamageOnce)
        {
            explosionDamageOnce = true;
            applyDamage(damageAmount);
            StartCoroutine(delayedExplosion_Disabler());
        }
    }

    IEnumerator delayedExplosion_Disabler()
    {
        yield return new WaitForSeconds(3.0f);
        explosionDamageOnce = false;
    }

    IEnumerator delayedDestroy()
    {
        yield return new WaitForSeconds(2.0f);
        if (!isPlayer)
        {
            applyingDamage = false;
            Destroy(gameObject);
        }

    }
}
