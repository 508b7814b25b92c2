// Stand-in for Unity's physics: colliders and bodies keep their state, and Raycast and
// SphereCastAll are answered against a plain box around each active collider's object (its
// position, sized by its localScale). There is no simulation: the example delivers contacts.
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class CapsuleCollider : Collider
    {
        public float height = 2f;
    }

    public class CharacterController : Collider
    {
        public void Move(Vector3 motion) { transform.position += motion; }
    }

    public class EdgeCollider2D : Component
    {
        public Vector2[] points = new Vector2[0];
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;

        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
    }

    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }

        public Collider collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;

        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        /// <summary>The nearest box the ray enters within maxDistance; a box holding the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            bool hit = false;
            direction = direction.normalized;
            foreach (Collider c in Active())
            {
                float t = Enter(origin, direction, c, 0f);
                if (t > 0f && t <= maxDistance && (!hit || t < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { collider = c, distance = t };
                    hit = true;
                }
            }
            return hit;
        }

        /// <summary>Every box that a sphere of that radius touches on its way, overlaps at the start included.</summary>
        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            direction = direction.normalized;
            foreach (Collider c in Active())
            {
                float t = Enter(origin, direction, c, radius);
                if (t >= 0f && t <= maxDistance) hits.Add(new RaycastHit { collider = c, distance = t });
            }
            return hits.ToArray();
        }

        private static List<Collider> Active()
        {
            List<Collider> all = new List<Collider>();
            foreach (GameObject go in Engine.objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider collider) all.Add(collider);
            return all;
        }

        /// <summary>
        /// Where the ray enters the collider's box grown by pad: 0 when it starts inside, -1 when it
        /// misses.
        /// </summary>
        private static float Enter(Vector3 origin, Vector3 direction, Collider c, float pad)
        {
            Vector3 centre = c.transform.position, size = c.transform.localScale;
            float near = 0f, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float half = Math.Abs(size[i]) / 2f + pad, min = centre[i] - half, max = centre[i] + half;
                if (Math.Abs(direction[i]) < 1e-8f)
                {
                    if (origin[i] < min || origin[i] > max) return -1f;
                    continue;
                }
                float t1 = (min - origin[i]) / direction[i], t2 = (max - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return -1f;
            }
            return near;
        }
    }
}
