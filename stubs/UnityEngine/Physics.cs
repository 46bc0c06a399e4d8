// Stand-in for the Unity engine: box colliders and raycasts against them.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>An axis-aligned box at its transform's position, sized by its localScale.</summary>
    public class BoxCollider : Collider
    {
        // Distance along the ray where it enters the box; -1 for a miss or a ray that starts inside.
        internal float Enter(Vector3 origin, Vector3 dir)
        {
            // Unity's BoxCollider turns with its transform and takes its extent from its own
            // center and size; this box ignores rotation and spans localScale around the position.
            Vector3 c = transform.position, h = transform.localScale * 0.5f;
            float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
            float[] lo = { c.x - Math.Abs(h.x), c.y - Math.Abs(h.y), c.z - Math.Abs(h.z) };
            float[] hi = { c.x + Math.Abs(h.x), c.y + Math.Abs(h.y), c.z + Math.Abs(h.z) };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return -1;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= 0 || near > far ? -1 : near;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public struct Ray
    {
        public Vector3 origin { get; }
        public Vector3 direction { get; }

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        // The nearest enabled collider on an active object in the mask.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            // Only BoxColliders are tested here, while Unity's raycast also hits other collider
            // types.
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>(false))
            {
                if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
                float t = box.Enter(origin, dir);
                if (t < 0 || t > best) continue;
                best = t;
                hitInfo = new RaycastHit { collider = box, point = origin + dir * t, distance = t };
            }
            return hitInfo.collider != null;
        }
    }

    public static class LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Ball", "Cube", "Outline" };

        public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
    }
}
