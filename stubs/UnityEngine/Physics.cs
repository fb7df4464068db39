// Stand-in for the Unity engine: box colliders, ray casts and trigger boxes; no physics engine.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
    }

    /// <summary>An axis-aligned box of its size around its object's position.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);
        public bool isTrigger;

        Vector3 Min => transform.position - size / 2f;
        Vector3 Max => transform.position + size / 2f;

        internal bool Overlaps(BoxCollider other)
        {
            for (int i = 0; i < 3; i++)
            {
                if (Min[i] > other.Max[i] || other.Min[i] > Max[i])
                {
                    return false;
                }
            }
            return true;
        }

        // The distance along the ray at which it enters the box; NaN when it misses or starts inside.
        internal float Enter(Vector3 origin, Vector3 direction)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (direction[i] == 0f)
                {
                    if (origin[i] < Min[i] || origin[i] > Max[i])
                    {
                        return float.NaN;
                    }
                    continue;
                }
                float t1 = (Min[i] - origin[i]) / direction[i], t2 = (Max[i] - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near > 0f && near <= far ? near : float.NaN;
        }
    }

    public class Collider2D : Component
    {
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>The nearest box on an active object that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            direction = direction / direction.magnitude;
            float nearest = maxDistance;
            foreach (GameObject o in EngineHost.objects)
            {
                BoxCollider box = o.GetComponent<BoxCollider>();
                float distance = box != null && o.activeInHierarchy ? box.Enter(origin, direction) : float.NaN;
                if (distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
