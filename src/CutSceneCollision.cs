/*
 * When a collider tagged lady enters this trigger, it waits one second and then cross-fades that
 * object's legacy Animation to its falling clip.
 */
using UnityEngine;
using System.Collections;

public class CutSceneCollision : MonoBehaviour
{

    public CutSceneCollision()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("lady"))
        {
            StartCoroutine(ShowFalling(other));
        }
    }

    IEnumerator ShowFalling(Collider other)
    {
        yield return new WaitForSeconds(1.0f);
        other.gameObject.GetComponent<Animation>().CrossFade("falling");
    }
}
