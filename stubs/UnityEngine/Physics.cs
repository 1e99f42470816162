// Stand-in for the engine's physics (UnityEngine): colliders are axis-aligned boxes that rays and
// sphere casts test against by layer; bodies that are not kinematic fall under gravity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = Vector3.one;

        // The distance along the ray at which it enters the box grown by radius, or -1 for a miss.
        internal float Cast(Vector3 origin, Vector3 direction, float radius, float maxDistance)
        {
            Vector3 mid = transform.position + center;
            Vector3 half = Vector3.Scale(size, transform.lossyScale) * 0.5f + Vector3.one * radius;
            float near = 0f, far = maxDistance;
            float[] o = { origin.x - mid.x, origin.y - mid.y, origin.z - mid.z }, d = { direction.x, direction.y, direction.z }, h = { half.x, half.y, half.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1E-08f)
                {
                    if (Math.Abs(o[i]) > h[i])
                    {
                        return -1f;
                    }
                    continue;
                }
                float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            // An origin inside the box gives a hit at distance 0 here, while Unity's Raycast does
            // not report a collider that contains the origin.
            return near <= far ? near : -1f;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;

        internal void Simulate(float deltaTime)
        {
            if (!isKinematic)
            {
                velocity += new Vector3(0f, -9.81f, 0f) * deltaTime;
                transform.position += velocity * deltaTime;
            }
        }
    }

    public class Collision
    {
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider.transform;
    }

    public enum QueryTriggerInteraction
    {
        UseGlobal,
        Ignore,
        Collide
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            hitInfo = Cast(origin, direction, 0f, maxDistance, layerMask, queryTriggerInteraction).OrderBy(h => h.distance).FirstOrDefault();
            return hitInfo.collider != null;
        }

        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            return Cast(origin, direction, radius, maxDistance, layerMask, queryTriggerInteraction).ToArray();
        }

        static IEnumerable<RaycastHit> Cast(Vector3 origin, Vector3 direction, float radius, float maxDistance, int layerMask, QueryTriggerInteraction query)
        {
            direction = direction.normalized;
            foreach (Collider collider in Object.FindObjectsOfType<Collider>())
            {
                // Under UseGlobal, triggers are skipped here. In Unity, UseGlobal follows
                // Physics.queriesHitTriggers, which is on by default, so triggers are hit.
                if (!collider.enabled || (layerMask & (1 << collider.gameObject.layer)) == 0 || (collider.isTrigger && query != QueryTriggerInteraction.Collide))
                {
                    continue;
                }
                float distance = collider.Cast(origin, direction, radius, maxDistance);
                if (distance >= 0f)
                {
                    yield return new RaycastHit { collider = collider, distance = distance };
                }
            }
        }
    }

    public struct LayerMask
    {
        static readonly List<string> layers = new List<string> { "Default" };

        // Each new name gets the next free layer.
        public static int NameToLayer(string layerName)
        {
            // Unity returns -1 for a name that is not a defined layer, rather than adding it.
            if (!layers.Contains(layerName))
            {
                layers.Add(layerName);
            }
            return layers.IndexOf(layerName);
        }
    }
}
