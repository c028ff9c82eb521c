// Stand-in for Invector's third-person camera, a third-party script that is not in this project;
// the game only declares and disables it.
using UnityEngine;

namespace Invector.vCamera
{
    public class vThirdPersonCamera : MonoBehaviour
    {
    }
}
