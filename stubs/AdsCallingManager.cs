// Stand-in for the ad network and in-app billing service, which can't be had here: it shows no ad,
// only says where one would show, and every purchase answers unpaid, so nothing is unlocked.
using UnityEngine;

public class AdsCallingManager : MonoBehaviour
{
    public void showAdds()
    {
        Debug.Log("an ad would show here");
    }

    public void Purchase_RemoveAds()
    {
        Debug.Log("purchase of remove ads: unpaid");
    }

    public void Purchase_UnlockLevels()
    {
        Debug.Log("purchase of unlock levels: unpaid");
    }
}
