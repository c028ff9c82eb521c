// Stand-in for the Unity engine (not Unity's code): sphere colliders, contacts and line casts.
using System.Linq;

namespace UnityEngine
{
    /// <summary>A sphere of the given radius about its object's position.</summary>
    public class Collider : Behaviour
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class CapsuleCollider : Collider
    {
        public float height = 2;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Collider collider;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
            => Linecast(origin, origin + direction.normalized * maxDistance, out hitInfo);

        /// <summary>Hits the nearest collider that the segment enters; one it starts inside is not hit.</summary>
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float length = Vector3.Distance(start, end), nearest = float.MaxValue;
            if (length == 0) return false;
            var direction = (end - start) * (1 / length);
            foreach (var c in Engine.All().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled))
            {
                var m = start - c.transform.position;
                float b = Vector3.Dot(m, direction), outside = m.sqrMagnitude - c.radius * c.radius;
                if (outside <= 0 || b * b < outside) continue;
                float distance = -b - (float)System.Math.Sqrt(b * b - outside);
                if (distance < 0 || distance > length || distance >= nearest) continue;
                nearest = distance;
                hitInfo.transform = c.transform;
                hitInfo.collider = c;
            }
            return hitInfo.transform != null;
        }
    }
}
