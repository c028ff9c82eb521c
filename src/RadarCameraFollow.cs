using UnityEngine;

/// <summary>
/// Minimap camera: keeps itself above its target at its own height.
/// </summary>
public class RadarCameraFollow : MonoBehaviour {

    GameObject target;

    public void SetTarget(GameObject newTarget)
    {
        target = newTarget;
    }

    void LateUpdate()
    {
        if (target != null)
        {
            transform.position = new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z);
        }
    }
}
