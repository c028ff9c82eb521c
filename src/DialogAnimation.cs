/*
 * Slides its UI object in from one of four random screen edges each time the object is enabled.
 * When exitAnimation is called, it slides the object out toward a random side and deactivates it
 * once that tween completes.
 */
using UnityEngine;

public class DialogAnimation : MonoBehaviour
{

    public DialogAnimation()
    {
    }

    void OnEnable()
    {
        playAnimation();
    }

    void playAnimation()
    {
        // Random.Range(1, 10000) gives 1 to 9999. Taken mod 4, that yields 0 in 2499 cases and 1,
        // 2 and 3 in 2500 cases each; the value 0 falls through to the final else branch.
        int randomValue = Random.Range(1, 10000) % 4;
        // Centering the object first gives iTween.MoveFrom a known end point, because MoveFrom
        // tweens from the given value back to the object's current position.
        gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        if (randomValue == 1)
        {
            iTween.MoveFrom(gameObject, iTween.Hash("x", 0f, "time", 2.0f));
        }
        else if (randomValue == 2)
        {
            iTween.MoveFrom(gameObject, iTween.Hash("y", 0f, "time", 2.0f));
        }
        else if (randomValue == 3)
        {
            iTween.MoveFrom(gameObject, iTween.Hash("y", Screen.height, "time", 2.0f));
        }
        else
        {
            iTween.MoveFrom(gameObject, iTween.Hash("x", Screen.width, "time", 2.0f));
        }
    }


    public void exitAnimation()
    {
        int randomValue = Random.Range(1, 10000) % 4;
        if (randomValue == 1)
        {
            // iTween finds the oncomplete method by the name hideObject on this object, so
            // renaming hideObject would stop the object from being hidden.
            iTween.MoveTo(gameObject, iTween.Hash("x", Screen.width * 2, "time", 1.25f, "oncomplete", "hideObject"));
        }
        else if (randomValue == 2)
        {
            iTween.MoveTo(gameObject, iTween.Hash("y", -(Screen.height) * 2, "time", 1.25f, "oncomplete", "hideObject"));
        }
        else if (randomValue == 3)
        {
            iTween.MoveTo(gameObject, iTween.Hash("y", Screen.height * 2, "time", 1.25f, "oncomplete", "hideObject"));
        }
        else
        {
            iTween.MoveTo(gameObject, iTween.Hash("x", -(Screen.width) * 2, "time", 1.25f, "oncomplete", "hideObject"));
        }
    }

    public void hideObject()
    {
        gameObject.SetActive(false);
    }
}
