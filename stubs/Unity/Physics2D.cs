/*
 * Stand-in for Unity's 2D physics, kept plain: bodies keep their settings and non-static ones move
 * by their velocity each frame (no gravity, no collision response); colliders keep their shapes.
 * Contacts come from the host through Physics2D.Contact / Physics2D.Part. CircleCast tests the
 * swept circle against circle colliders and the world bounds of every other collider.
 */
using System;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum ForceMode2D { Force, Impulse }

    public class PhysicsMaterial2D : Object
    {
        public float friction = 0.4f;
        public PhysicsMaterial2D() { name = ""; }
    }

    public class Rigidbody2D : Component
    {
        RigidbodyType2D type;
        public Vector2 velocity;
        public float mass = 1;
        public bool useAutoMass;
        public PhysicsMaterial2D sharedMaterial;

        /// <summary>A static body stops, as in Unity.</summary>
        public RigidbodyType2D bodyType
        {
            get { return type; }
            set { type = value; if (value == RigidbodyType2D.Static) velocity = Vector2.zero; }
        }

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (type != RigidbodyType2D.Static) velocity += force / (mass > 0 ? mass : 1);
        }

        static Rigidbody2D() { Engine.afterUpdate += Move; }

        /// <summary>Each frame: non-static bodies on active objects move by velocity × deltaTime.</summary>
        static void Move()
        {
            foreach (Rigidbody2D rb in Engine.AllLive().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody2D>()).ToArray())
            {
                if (rb.destroyed || rb.type == RigidbodyType2D.Static || !rb.gameObject.activeInHierarchy) continue;
                if (rb.velocity.x != 0 || rb.velocity.y != 0)
                    rb.transform.position = rb.transform.position + (Vector3)(rb.velocity * Time.deltaTime);
            }
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public PhysicsMaterial2D sharedMaterial;

        /// <summary>World-space axis-aligned bounds of the shape's local points.</summary>
        internal virtual void Bounds(out Vector2 min, out Vector2 max) { Around(new[] { Vector2.zero }, 0, out min, out max); }

        internal float MaxScale()
        {
            Vector3 s = transform.lossyScale;
            return Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
        }

        protected void Around(Vector2[] local, float grow, out Vector2 min, out Vector2 max)
        {
            min = new Vector2(float.MaxValue, float.MaxValue);
            max = new Vector2(float.MinValue, float.MinValue);
            if (local == null || local.Length == 0) local = new[] { Vector2.zero };
            foreach (Vector2 p in local)
            {
                Vector3 w = transform.TransformPoint(p);
                min = new Vector2(Mathf.Min(min.x, w.x), Mathf.Min(min.y, w.y));
                max = new Vector2(Mathf.Max(max.x, w.x), Mathf.Max(max.y, w.y));
            }
            float g = grow * MaxScale();
            min = new Vector2(min.x - g, min.y - g);
            max = new Vector2(max.x + g, max.y + g);
        }

        protected static Vector2[] Box(Vector2 size)
        {
            float x = size.x / 2, y = size.y / 2;
            return new[] { new Vector2(-x, -y), new Vector2(x, -y), new Vector2(x, y), new Vector2(-x, y) };
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override void Bounds(out Vector2 min, out Vector2 max) { Around(Box(size), 0, out min, out max); }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal Vector2 Centre() { return transform.position; }
        internal override void Bounds(out Vector2 min, out Vector2 max) { Around(new[] { Vector2.zero }, radius, out min, out max); }
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = Box(Vector2.one);
        internal override void Bounds(out Vector2 min, out Vector2 max) { Around(points, 0, out min, out max); }
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };
        public float edgeRadius;
        internal override void Bounds(out Vector2 min, out Vector2 max) { Around(points, edgeRadius, out min, out max); }
    }

    public class HingeJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        public Vector2 anchor, connectedAnchor;
    }

    /// <summary>What a component is told about a contact: the OTHER object.</summary>
    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider; }
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        /// <summary>The closest enabled collider on an active object of a masked layer that the circle
        /// meets while it moves from origin along direction for distance.</summary>
        public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            Vector2 dir = direction.sqrMagnitude > 0 ? direction.normalized : Vector2.zero;
            if (float.IsInfinity(distance) || distance < 0) distance = distance < 0 ? 0 : 1e6f;
            var best = new RaycastHit2D();
            float bestT = float.MaxValue;
            foreach (GameObject go in Engine.AllLive())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Collider2D c in go.GetComponents<Collider2D>())
                {
                    if (!c.enabled) continue;
                    float t;
                    bool hit;
                    if (c is CircleCollider2D circle) hit = SweepCircle(origin, dir, distance, circle.Centre(), radius + circle.radius * circle.MaxScale(), out t);
                    else
                    {
                        c.Bounds(out Vector2 min, out Vector2 max);
                        hit = SweepBox(origin, dir, distance, min, max, radius, out t);
                    }
                    if (!hit || t >= bestT) continue;
                    bestT = t;
                    best = new RaycastHit2D { collider = c };
                }
            }
            return best;
        }

        /// <summary>First t in [0, dist] where |o + d t - c| ≤ r (d is a unit vector or zero).</summary>
        static bool SweepCircle(Vector2 o, Vector2 d, float dist, Vector2 c, float r, out float t)
        {
            t = 0;
            Vector2 m = o - c;
            float cc = Vector2.Dot(m, m) - r * r;
            if (cc <= 0) return true;
            float b = Vector2.Dot(m, d);
            if (b >= 0) return false;
            float disc = b * b - cc;
            if (disc < 0) return false;
            t = -b - Mathf.Sqrt(disc);
            return t <= dist;
        }

        /// <summary>Sweeps a circle of radius r against a box: a ray against the box grown by r with rounded corners.</summary>
        static bool SweepBox(Vector2 o, Vector2 d, float dist, Vector2 min, Vector2 max, float r, out float t)
        {
            t = 0;
            float enter = 0, exit = dist;
            for (int axis = 0; axis < 2; axis++)
            {
                float p = axis == 0 ? o.x : o.y, v = axis == 0 ? d.x : d.y;
                float lo = (axis == 0 ? min.x : min.y) - r, hi = (axis == 0 ? max.x : max.y) + r;
                if (Mathf.Abs(v) < 1e-9f) { if (p < lo || p > hi) return false; continue; }
                float t1 = (lo - p) / v, t2 = (hi - p) / v;
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                enter = Mathf.Max(enter, t1);
                exit = Mathf.Min(exit, t2);
                if (enter > exit) return false;
            }
            Vector2 q = o + d * enter;
            bool outX = q.x < min.x || q.x > max.x, outY = q.y < min.y || q.y > max.y;
            if (outX && outY && r > 0)
            {
                Vector2 corner = new Vector2(q.x < min.x ? min.x : max.x, q.y < min.y ? min.y : max.y);
                return SweepCircle(o, d, dist, corner, r, out t);
            }
            t = enter;
            return true;
        }

        /// <summary>Host: objects a and b touch. Both get OnCollisionEnter2D (each with a Collision2D for the
        /// other) or, when either collider is a trigger, OnTriggerEnter2D with the other's collider.
        /// Returns false (nothing sent) when either is inactive or has no enabled collider.</summary>
        public static bool Contact(GameObject a, GameObject b) { return Send(a, b, "Enter"); }

        /// <summary>Host: objects a and b part: OnCollisionExit2D or OnTriggerExit2D, as Contact.</summary>
        public static bool Part(GameObject a, GameObject b) { return Send(a, b, "Exit"); }

        static bool Send(GameObject a, GameObject b, string phase)
        {
            if (!a || !b || !a.activeInHierarchy || !b.activeInHierarchy) return false;
            Collider2D ca = ColliderOf(a), cb = ColliderOf(b);
            if (ca == null || cb == null) return false;
            if (ca.isTrigger || cb.isTrigger)
            {
                Deliver(a, "OnTrigger" + phase + "2D", cb);
                Deliver(b, "OnTrigger" + phase + "2D", ca);
            }
            else
            {
                Deliver(a, "OnCollision" + phase + "2D", new Collision2D { gameObject = b });
                Deliver(b, "OnCollision" + phase + "2D", new Collision2D { gameObject = a });
            }
            return true;
        }

        static Collider2D ColliderOf(GameObject go)
        {
            Collider2D[] all = go.GetComponents<Collider2D>();
            Collider2D c = all.FirstOrDefault(x => x.enabled);
            if (c == null) Debug.LogWarning("Physics2D: " + go.name + (all.Length == 0 ? " has no Collider2D" : " has no enabled Collider2D"));
            return c;
        }

        static void Deliver(GameObject go, string message, object arg)
        {
            foreach (Component c in go.GetComponents<Component>())
                if (c is Behaviour b && b.isActiveAndEnabled && !b.destroyed) Engine.Call(b, message, new[] { arg });
        }
    }
}
