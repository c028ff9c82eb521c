using UnityEngine;

/// <summary>
/// Trigger checkpoint that reveals the next path and turns itself off once the player reaches it.
/// </summary>
public class FinalDestination : MonoBehaviour {

    public GameObject NextPath;
	// Use this for initialization
	void Start () {
        // The next path stays hidden until this trigger is reached.
        NextPath.SetActive(false);
	
	}
	
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            NextPath.SetActive(true);
            gameObject.SetActive(false);
        }
    }
	
}
