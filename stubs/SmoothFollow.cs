// Stand-in for the Standard Assets SmoothFollow camera script, which is not in this project; the game
// only declares a field of it.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
    }
}
