// Stand-in for the Unity engine: axis-aligned box physics, raycasts and trigger messages. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        /// <summary>
        /// Boxes are always axis-aligned and centred on the transform, ignoring rotation, unlike
        /// Unity, whose BoxCollider turns with its object.
        /// </summary>
        internal Vector3 box = Vector3.one;
        internal Vector3 min => transform.position - box / 2;
        internal Vector3 max => transform.position + box / 2;

        internal bool Overlaps(Collider o) =>
            min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y && min.z < o.max.z && o.min.z < max.z;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get => box; set => box = value; }
    }

    public class CharacterController : Collider
    {
        public bool isGrounded;

        public CharacterController() { box = new Vector3(1, 2, 1); }

        /// <summary>
        /// Move only lifts the body onto a solid its bottom has sunk into and passes through walls,
        /// unlike Unity, whose CharacterController stops at colliders in any direction.
        /// </summary>
        public void Move(Vector3 motion)
        {
            transform.position += motion;
            float bottom = min.y;
            var under = Physics.Solids().Where(c => c.gameObject != gameObject && c.min.y <= bottom && bottom <= c.max.y
                && c.min.x < max.x && min.x < c.max.x && c.min.z < max.z && min.z < c.max.z).ToList();
            isGrounded = under.Count > 0;
            if (isGrounded)
                transform.position += new Vector3(0, under.Max(c => c.max.y) - bottom, 0);
        }
    }

    public class Rigidbody : Component
    {
        Vector3 v;
        internal bool sleeping;
        public Vector3 velocity { get => v; set { v = value; sleeping = false; } }
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public Transform transform;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static IEnumerable<Collider> All() =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).ToList();

        internal static IEnumerable<Collider> Solids() => All().Where(c => !c.isTrigger);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = default;
            float nearest = float.MaxValue;
            var d = direction.normalized;
            foreach (var c in All())
            {
                float enter = float.MinValue, exit = float.MaxValue;
                int axis = 0;
                for (int i = 0; i < 3; i++)
                {
                    float o = Get(origin, i), dir = Get(d, i), lo = Get(c.min, i), hi = Get(c.max, i);
                    if (dir == 0)
                    {
                        if (o < lo || o > hi) exit = float.MinValue;
                        continue;
                    }
                    float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
                    if (Math.Min(t1, t2) > enter) { enter = Math.Min(t1, t2); axis = i; }
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter <= 0 || enter > exit || enter >= nearest) continue;
                nearest = enter;
                var normal = new float[3];
                normal[axis] = -Math.Sign(Get(d, axis));
                hit = new RaycastHit { point = origin + d * enter, normal = new Vector3(normal[0], normal[1], normal[2]), transform = c.transform };
            }
            return hit.transform != null;
        }

        static float Get(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;

        internal static void Reset() => touching.Clear();

        internal static void Step()
        {
            foreach (var body in Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()).Where(b => b != null && !b.sleeping).ToList())
                Fall(body);
            var now = new HashSet<(Collider, Collider)>();
            var all = All();
            foreach (var trigger in all.Where(c => c.isTrigger))
                foreach (var c in all.Where(c => c.gameObject != trigger.gameObject && (c.GetComponent<CharacterController>() != null || c.GetComponent<Rigidbody>() != null)))
                    if (trigger.Overlaps(c)) now.Add((trigger, c));
            foreach (var (a, b) in now.Except(touching).ToList()) Pair("OnTriggerEnter", a, b);
            foreach (var (a, b) in touching.Except(now).Where(p => p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy).ToList())
                Pair("OnTriggerExit", a, b);
            touching = now;
        }

        static void Fall(Rigidbody body)
        {
            body.velocity += gravity * Time.deltaTime;
            body.transform.position += body.velocity * Time.deltaTime;
            var self = body.GetComponent<Collider>();
            var ground = Solids().FirstOrDefault(c => c.gameObject != body.gameObject && self.Overlaps(c));
            if (ground == null) return;
            body.transform.position += new Vector3(0, ground.max.y - self.min.y, 0);
            var hit = new Collision { relativeVelocity = body.velocity };
            body.velocity = Vector3.zero;
            // A body stops dead and sleeps on its first contact here, with no bounce, slide or
            // tipping as Unity's solver would give; only setting velocity wakes it.
            body.sleeping = true;
            Engine.Send(body.gameObject, "OnCollisionEnter", hit);
            Engine.Send(ground.gameObject, "OnCollisionEnter", hit);
        }

        static void Pair(string message, Collider a, Collider b)
        {
            Engine.Send(a.gameObject, message, b);
            Engine.Send(b.gameObject, message, a);
        }
    }
}
