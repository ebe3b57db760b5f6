// Stand-in for the Unity engine, which can't be had here: sphere colliders, trigger messages,
// raycasts and a rigidbody that keeps its drag. Nothing moves by force.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Drag is only stored here. Unlike Unity, nothing is moved or slowed by it.
        /// </summary>
        public float drag;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        internal static readonly HashSet<Tuple<SphereCollider, SphereCollider>> touching = new HashSet<Tuple<SphereCollider, SphereCollider>>();

        static List<SphereCollider> Active()
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<SphereCollider>()).Where(c => c.enabled).ToList();
        }

        /// <summary>
        /// The nearest collider that the ray enters within the distance.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            Vector3 d = direction.normalized;
            foreach (SphereCollider sphere in Active())
            {
                Vector3 offset = origin - sphere.transform.position;
                float b = Vector3.Dot(offset, d);
                float disc = b * b - Vector3.Dot(offset, offset) + sphere.radius * sphere.radius;
                float distance = disc < 0 ? -1 : -b - (float)Math.Sqrt(disc);
                if (distance >= 0 && distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.collider = sphere;
                }
            }
            return hitInfo.collider != null;
        }

        /// <summary>
        /// Sends OnTriggerEnter, OnTriggerStay and OnTriggerExit for the pairs that overlap, where
        /// either is a trigger, to every behaviour on each side.
        /// </summary>
        internal static void Step()
        {
            List<SphereCollider> active = Active();
            HashSet<Tuple<SphereCollider, SphereCollider>> now = new HashSet<Tuple<SphereCollider, SphereCollider>>();
            for (int i = 0; i < active.Count; i++)
            {
                for (int j = i + 1; j < active.Count; j++)
                {
                    SphereCollider a = active[i], b = active[j];
                    // Unlike Unity, no Rigidbody is needed on either collider for trigger
                    // messages. Only spheres with a trigger among the pair are checked.
                    if ((a.isTrigger || b.isTrigger) && (a.transform.position - b.transform.position).magnitude < a.radius + b.radius)
                    {
                        Tuple<SphereCollider, SphereCollider> pair = Tuple.Create(a, b);
                        now.Add(pair);
                        Send(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
                    }
                }
            }
            foreach (Tuple<SphereCollider, SphereCollider> pair in touching)
            {
                if (!now.Contains(pair) && active.Contains(pair.Item1) && active.Contains(pair.Item2))
                {
                    Send(pair, "OnTriggerExit");
                }
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Send(Tuple<SphereCollider, SphereCollider> pair, string message)
        {
            Deliver(pair.Item1, pair.Item2, message);
            Deliver(pair.Item2, pair.Item1, message);
        }

        static void Deliver(Collider to, Collider other, string message)
        {
            foreach (MonoBehaviour behaviour in to.gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                if (behaviour && behaviour.gameObject.activeInHierarchy)
                {
                    Engine.Send(behaviour, message, other);
                }
            }
        }
    }
}
