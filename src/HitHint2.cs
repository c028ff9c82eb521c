/*
 * Each time the Player enters this trigger, the level controller shows the win dialog.
 */
using UnityEngine;

public class HitHint2 : MonoBehaviour {
    public levelController LC;


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player")) {
            Debug.Log("Enter In Collider");
            LC.ShowLevelWinDialog();

        }

    }
}
