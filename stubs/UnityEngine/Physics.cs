// Stand-in for the Unity engine (not rebuilt here): plain physics. Bodies move by their velocity;
// colliders are boxes in world space; overlaps start and end contacts; no bounce, no gravity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;

        public void AddForce(Vector3 force) => velocity += force / mass * Time.deltaTime;
    }

    public abstract class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
        public Vector3 center;

        internal abstract Vector3 Extents(Vector3 scale);

        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody body) return body;
                return null;
            }
        }

        internal void Box(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale;
            s = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
            Vector3 c = transform.position + Vector3.Scale(center, s), e = Extents(s);
            min = c - e;
            max = c + e;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override Vector3 Extents(Vector3 s)
        {
            float r = radius * System.Math.Max(s.x, System.Math.Max(s.y, s.z));
            return new Vector3(r, r, r);
        }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f, height = 2;
        internal override Vector3 Extents(Vector3 s) => new Vector3(radius * s.x, System.Math.Max(height / 2, radius) * s.y, radius * s.z);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 Extents(Vector3 s) => Vector3.Scale(size, s) / 2;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static List<Collider> Live() =>
            Host.components.OfType<Collider>().Where(c => c && c.enabled && c.gameObject.activeInHierarchy).ToList();

        internal static void Step(float step)
        {
            foreach (Rigidbody body in Host.components.OfType<Rigidbody>().ToList())
                if (body && body.gameObject.activeInHierarchy) body.transform.position += body.velocity * step;

            List<Collider> all = Live();
            var bodies = all.Select(c => c.attachedRigidbody).ToList();
            var boxes = all.Select(c => { c.Box(out Vector3 min, out Vector3 max); return (min, max); }).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
            {
                if (bodies[i] == null) continue;
                for (int j = 0; j < all.Count; j++)
                {
                    if (j == i || (bodies[j] != null && j < i) || ReferenceEquals(bodies[i], bodies[j])) continue;
                    var (a, b) = (boxes[i], boxes[j]);
                    if (a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z)
                        now.Add(all[i].id < all[j].id ? (all[i], all[j]) : (all[j], all[i]));
                }
            }
            foreach (var pair in now)
            {
                var (a, b) = pair;
                bool trigger = a.isTrigger || b.isTrigger;
                if (contacts.Contains(pair))
                {
                    if (trigger) Send(a, b, "OnTriggerStay");
                }
                else if (trigger) Send(a, b, "OnTriggerEnter");
                else
                {
                    // Only OnCollisionEnter is sent for solid contacts, with a Collision holding
                    // just the other object; Unity also sends OnCollisionStay and OnCollisionExit.
                    if (a && b) Host.SendToObject(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    if (a && b) Host.SendToObject(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                }
            }
            foreach (var (a, b) in contacts)
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger)) Send(a, b, "OnTriggerExit");
            contacts = now;
        }

        static void Send(Collider a, Collider b, string message)
        {
            if (a && b) Host.SendToObject(a.gameObject, message, b);
            if (a && b) Host.SendToObject(b.gameObject, message, a);
        }

        /// <summary>The nearest collider box that the ray enters within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (Collider c in Live())
            {
                c.Box(out Vector3 min, out Vector3 max);
                float enter = 0, exit = maxDistance;
                if (Slab(ray.origin.x, ray.direction.x, min.x, max.x, ref enter, ref exit) &&
                    Slab(ray.origin.y, ray.direction.y, min.y, max.y, ref enter, ref exit) &&
                    Slab(ray.origin.z, ray.direction.z, min.z, max.z, ref enter, ref exit) &&
                    enter <= exit && enter > 0 && enter < nearest)
                    nearest = enter;
            }
            if (nearest == float.MaxValue) return false;
            // Only point is set on hitInfo, whereas Unity also fills in the collider, distance and
            // normal.
            hitInfo.point = ray.origin + ray.direction * nearest;
            return true;
        }

        static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
        {
            if (direction == 0) return origin > min && origin < max;
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            enter = System.Math.Max(enter, System.Math.Min(t1, t2));
            exit = System.Math.Min(exit, System.Math.Max(t1, t2));
            return true;
        }
    }
}
