// Stand-in for the Unity engine: plain 2D physics. Dynamic bodies move by gravity and velocity,
// colliders are world-space boxes, solid ones stop dynamic bodies, triggers report overlaps.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic,
        Static
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
        public bool simulated = true;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal virtual Vector2 LocalSize()
        {
            return Vector2.zero;
        }

        internal virtual Vector2 LocalCenter()
        {
            return offset;
        }

        // The world-space box: centre and half extents.
        internal void Bounds(out Vector2 center, out Vector2 half)
        {
            center = transform.TransformPoint(LocalCenter());
            Vector3 scale = transform.lossyScale;
            Vector2 size = LocalSize();
            // The half extents take only the scale and not the rotation, so every box stays
            // axis-aligned, while Unity turns colliders with their transform.
            half = new Vector2(Math.Abs(size.x * scale.x) / 2, Math.Abs(size.y * scale.y) / 2);
        }

        internal Rigidbody2D body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    var rb = t.gameObject.GetComponent<Rigidbody2D>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Vector2 LocalSize()
        {
            return size;
        }
    }

    /// <summary>
    /// Treated as a plain box of its size, without Unity's rounded ends.
    /// </summary>
    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Vector2 LocalSize()
        {
            return size;
        }
    }

    // Taken by the bounds of its points.
    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, 0.5f) };

        internal override Vector2 LocalSize()
        {
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (Vector2 p in points)
            {
                minX = Math.Min(minX, p.x); maxX = Math.Max(maxX, p.x);
                minY = Math.Min(minY, p.y); maxY = Math.Max(maxY, p.y);
            }
            return new Vector2(maxX - minX, maxY - minY);
        }

        internal override Vector2 LocalCenter()
        {
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (Vector2 p in points)
            {
                minX = Math.Min(minX, p.x); maxX = Math.Max(maxX, p.x);
                minY = Math.Min(minY, p.y); maxY = Math.Max(maxY, p.y);
            }
            return offset + new Vector2((minX + maxX) / 2, (minY + maxY) / 2);
        }
    }

    public class Collision2D
    {
        internal Collider2D collider;

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }

    static class Physics
    {
        static readonly Vector2 gravity = new Vector2(0, -9.81f);
        // Unity's default friction: a body resting on a solid slows along it by this part of its weight.
        const float friction = 0.4f;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset()
        {
            touching.Clear();
            contacts.Clear();
        }

        static bool Live(Collider2D c)
        {
            return c != null && c.enabled && c.gameObject.activeInHierarchy && !c.gameObject.prefab;
        }

        static bool Dynamic(Rigidbody2D rb)
        {
            return rb != null && rb.simulated && rb.bodyType == RigidbodyType2D.Dynamic;
        }

        internal static void Step(float dt)
        {
            var colliders = Runtime.Ordered(Runtime.colliders.FindAll(c => !c.destroyed && Live(c)));
            // Only Dynamic bodies move, so the velocity of a Kinematic body is ignored here, while
            // Unity moves Kinematic bodies by their velocity.
            var bodies = Runtime.Ordered(Runtime.bodies.FindAll(rb => !rb.destroyed && !rb.gameObject.prefab && rb.gameObject.activeInHierarchy && Dynamic(rb)));
            var bodyOf = new Dictionary<Collider2D, Rigidbody2D>();
            foreach (Collider2D c in colliders) bodyOf[c] = c.body;
            // A body that is not simulated takes its colliders out of the physics.
            colliders.RemoveAll(c => bodyOf[c] != null && !bodyOf[c].simulated);
            // Dynamic bodies are pushed out only by solids without a dynamic body, so two dynamic
            // bodies pass through each other here, unlike in Unity.
            var solidStatic = colliders.FindAll(c => !c.isTrigger && !Dynamic(bodyOf[c]));
            var newContacts = new HashSet<(Collider2D, Collider2D)>();
            var collisions = new List<(Collider2D, Collider2D)>();
            foreach (Rigidbody2D rb in bodies)
            {
                rb.velocity += gravity * rb.gravityScale * dt;
                rb.transform.position = rb.transform.position + (Vector3)(rb.velocity * dt);
                foreach (Collider2D own in colliders)
                {
                    if (own.isTrigger || bodyOf[own] != rb) continue;
                    foreach (Collider2D wall in solidStatic)
                        if (PushOut(rb, own, wall, dt))
                        {
                            newContacts.Add((own, wall));
                            if (!contacts.Contains((own, wall))) collisions.Add((own, wall));
                        }
                }
            }
            contacts = newContacts;

            var now = new HashSet<(Collider2D, Collider2D)>();
            int n = colliders.Count;
            var center = new Vector2[n];
            var half = new Vector2[n];
            for (int i = 0; i < n; i++) colliders[i].Bounds(out center[i], out half[i]);
            for (int i = 0; i < n; i++)
                for (int j = i + 1; j < n; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Unity reports a trigger only where a body is on at least one side, never within one body.
                    if ((a.isTrigger || b.isTrigger) && (bodyOf[a] != null || bodyOf[b] != null) && bodyOf[a] != bodyOf[b]
                        && Math.Abs(center[i].x - center[j].x) <= half[i].x + half[j].x + 1e-4f
                        && Math.Abs(center[i].y - center[j].y) <= half[i].y + half[j].y + 1e-4f) now.Add((a, b));
                }
            var before = touching;
            touching = now;
            // Only OnCollisionEnter2D is sent, while Unity also sends OnCollisionStay2D and
            // OnCollisionExit2D.
            foreach (var (a, b) in collisions)
            {
                Send(a, "OnCollisionEnter2D", new Collision2D { collider = b });
                Send(b, "OnCollisionEnter2D", new Collision2D { collider = a });
            }
            foreach (var pair in now)
            {
                string message = before.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                Send(pair.Item1, message, pair.Item2);
                Send(pair.Item2, message, pair.Item1);
            }
            foreach (var pair in before)
            {
                if (now.Contains(pair)) continue;
                Send(pair.Item1, "OnTriggerExit2D", pair.Item2);
                Send(pair.Item2, "OnTriggerExit2D", pair.Item1);
            }
        }

        // Pushes the body out of a static solid collider along the shallower axis.
        static bool PushOut(Rigidbody2D rb, Collider2D own, Collider2D wall, float dt)
        {
            Vector2 ca, ha, cb, hb;
            own.Bounds(out ca, out ha);
            wall.Bounds(out cb, out hb);
            float dx = ha.x + hb.x - Math.Abs(ca.x - cb.x);
            float dy = ha.y + hb.y - Math.Abs(ca.y - cb.y);
            if (dx < -1e-4f || dy < -1e-4f) return false;
            if (dx <= 0 || dy <= 0) return true;
            if (dy <= dx)
            {
                float sign = ca.y >= cb.y ? 1 : -1;
                rb.transform.position = rb.transform.position + new Vector3(0, sign * dy, 0);
                if (rb.velocity.y * sign < 0) rb.velocity = new Vector2(rb.velocity.x, 0);
                float slow = sign > 0 ? friction * -gravity.y * rb.gravityScale * dt : 0;
                if (slow > 0) rb.velocity = new Vector2(Math.Abs(rb.velocity.x) <= slow ? 0 : rb.velocity.x - Math.Sign(rb.velocity.x) * slow, rb.velocity.y);
            }
            else
            {
                float sign = ca.x >= cb.x ? 1 : -1;
                rb.transform.position = rb.transform.position + new Vector3(sign * dx, 0, 0);
                if (rb.velocity.x * sign < 0) rb.velocity = new Vector2(0, rb.velocity.y);
            }
            return true;
        }

        static void Send(Collider2D to, string message, object argument)
        {
            if (to.destroyed || to.gameObject.destroyed) return;
            Runtime.Send(to.gameObject, message, argument);
        }
    }
}
