// Stand-in for the cross-promotion service, which fetches other apps' icons from a server that
// can't be had here: it only says when the icons would show or hide.
using UnityEngine;

public class jsonParsing : MonoBehaviour
{
    public void showIcons()
    {
        Debug.Log("cross-promotion icons would show here");
    }

    public void HideIcons()
    {
        Debug.Log("cross-promotion icons hidden");
    }
}
