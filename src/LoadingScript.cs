using UnityEngine;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour
{
    public Image Loading;
    bool isloadingactive;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // After LoadingTranspaernt, alpha drops 0.1 per second, so it goes from 1 to fully clear
        // in 10 s. It is not clamped and keeps falling below zero.
        if (isloadingactive)
        {
            var tempColor = Loading.color;
            tempColor.a -= 0.1f * Time.deltaTime;
            Loading.color = tempColor;
        }
    }

    public void LoadingTranspaernt()
    {
        isloadingactive = true;
    }
}
