using UnityEngine;
using System.Collections;

/// <summary>
/// One-time fight tutorial, skipped once the "Tutorial_Done" preference is 1.
/// </summary>
public class Fight_Tutorial : MonoBehaviour {

    public GameObject kick;
    public GameObject puch;
    public GameObject robot;

	// Use this for initialization
	void Start () {

        if (PlayerPrefs.GetInt("Tutorial_Done") == 1)
        {
            gameObject.SetActive(false);
        }
	
	}
	
	
     void OnTriggerEnter(Collider col)
    {
        // The player sits inside the level, so its root is the level: the collider's own tag is checked.
        if (col.CompareTag("Player"))
        {
            StartCoroutine(delayed_animatorResponse());
        }
    }

    /// <summary>
    /// Plays the kick and punch prompts for two seconds, then marks the tutorial done so it is
    /// skipped on the next load.
    /// </summary>
    IEnumerator delayed_animatorResponse()
    {
        kick.GetComponent<Animator>().enabled = true;
        puch.GetComponent<Animator>().enabled = true;

        yield return new WaitForSeconds(2.0f);
        kick.GetComponent<Animator>().enabled = false;
        puch.GetComponent<Animator>().enabled = false;
        PlayerPrefs.SetInt("Tutorial_Done", 1);

    }


}
