// Stand-in for the Chartboost ad service, which can't be had here: it only says where its ad would show.
using UnityEngine;

public class ChartboostManager : MonoBehaviour
{
    public void showchartBoost()
    {
        Debug.Log("a Chartboost ad would show here");
    }
}
