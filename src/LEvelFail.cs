/*
 * A collision with an object tagged Player, PlayerT or PlayerC opens the HUD's failed dialog.
 */
using UnityEngine;

public class LEvelFail : MonoBehaviour {
    public GamePlayHud GP;
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player") ||  collision.gameObject.CompareTag("PlayerT") || collision.gameObject.CompareTag("PlayerC")) {
            GP.ShowFailedDialog();
        }
    }
}
