/*
 * Each time its object is enabled, it waits time seconds and then either destroys the object or
 * only deactivates it, depending on destroy.
 */
using UnityEngine;
using System.Collections;

public class DisableMe : MonoBehaviour
{

    public bool destroy = true;
    public float time = 2.0f;

    void Start()
    {

    }

    void OnEnable()
    {
        StartCoroutine(Disable());
    }

    void Update()
    {

    }

    IEnumerator Disable()
    {
        yield return new WaitForSeconds(time);
        if (destroy)
        {
            Destroy(gameObject);
        }
        else {
            gameObject.SetActive(false);
        }
    }
}
