// Stand-in of the Unity engine: plain physics. Colliders are axis-aligned boxes in world space; triggers,
// raycasts, and Rigidbody2D with gravity that stops on non-trigger colliders. No rotation, no friction.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        internal virtual void Box(out Vector3 center, out Vector3 half) { center = transform.position; half = Vector3.zero; }
        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override void Box(out Vector3 c, out Vector3 half)
        {
            var s = transform.lossyScale;
            c = transform.position + Vector3.Scale(center, s);
            var h = Vector3.Scale(size, s) * 0.5f;
            half = new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z));
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override void Box(out Vector3 c, out Vector3 half)
        {
            var s = transform.lossyScale;
            c = transform.position + Vector3.Scale(center, s);
            // The sphere is handled as a cube with half-side r for raycasts and overlaps, so its
            // corners are hit where Unity's round sphere would not be. As in Unity, r is the
            // radius times the largest absolute scale axis: radius 0.5 with scale (2, 1, 1) gives
            // 1.
            float r = Math.Abs(radius) * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            half = new Vector3(r, r, r);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        internal virtual void Box(out Vector2 center, out Vector2 half) { center = transform.position; half = Vector2.zero; }
        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        internal override void Box(out Vector2 c, out Vector2 half)
        {
            var s = transform.lossyScale;
            c = (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
            half = new Vector2(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y)) * 0.5f;
        }
    }

    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        // mass 1
        public void AddForce(Vector2 force, ForceMode2D mode) { velocity += mode == ForceMode2D.Impulse ? force : force * Time.fixedDeltaTime; }
    }

    // A 3D body only moves by its velocity (the scene's bodies do not fall).
    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public void AddForce(float x, float y, float z) { velocity += new Vector3(x, y, z) * Time.fixedDeltaTime; }
    }

    public sealed class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform { get { return collider.transform; } }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) { return origin + direction * distance; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        internal const float Gravity2D = -9.81f;
        static HashSet<(object, object)> triggers = new HashSet<(object, object)>(PairComparer.Instance);
        static HashSet<(object, object)> contacts = new HashSet<(object, object)>(PairComparer.Instance);

        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }
        // The nearest enabled collider box the ray enters (a ray starting inside a box does not hit it).
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            float best = float.PositiveInfinity;
            foreach (var comp in Runtime.components)
            {
                if (!(comp is Collider col) || !col.Live) continue;
                col.Box(out var c, out var h);
                float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float o = ray.origin[i], d = ray.direction[i], lo = c[i] - h[i], hi = c[i] + h[i];
                    if (Math.Abs(d) < 1e-9f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    tmin = Math.Max(tmin, Math.Min(t1, t2));
                    tmax = Math.Min(tmax, Math.Max(t1, t2));
                }
                if (miss || tmin > tmax || tmin < 0 || tmin > maxDistance || tmin >= best) continue;
                best = tmin;
                hit = new RaycastHit { collider = col };
            }
            return hit.collider != null;
        }

        internal static void Clear()
        {
            triggers = new HashSet<(object, object)>(PairComparer.Instance);
            contacts = new HashSet<(object, object)>(PairComparer.Instance);
        }

        // One physics step after FixedUpdate: bodies move, then trigger Enter/Stay/Exit.
        internal static void Step(float dt)
        {
            foreach (var comp in Runtime.components.ToArray())
            {
                if (comp.destroyed || !comp.gameObject.activeInHierarchy) continue;
                if (comp is Rigidbody rb) rb.transform.position += rb.velocity * dt;
                else if (comp is Rigidbody2D b) Move(b, dt);
            }
            var live3 = new List<Component>();
            var live2 = new List<Component>();
            foreach (var comp in Runtime.components)
                if (comp is Collider c && c.Live) live3.Add(c);
                else if (comp is Collider2D c2 && c2.Live) live2.Add(c2);
            var now = new HashSet<(object, object)>(PairComparer.Instance);
            Pairs(live3, now);
            Pairs(live2, now);
            foreach (var p in now)
                if (Live(p.Item1) && Live(p.Item2)) Both(p, triggers.Contains(p) ? "Stay" : "Enter");
            // A collider disabled, deactivated or destroyed inside a trigger gives no Exit (as in Unity).
            foreach (var p in triggers)
                if (!now.Contains(p) && Live(p.Item1) && Live(p.Item2)) Both(p, "Exit");
            triggers = now;
        }

        static void Pairs(List<Component> live, HashSet<(object, object)> now)
        {
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Component a = live[i], b = live[j];
                    // Only one of the two colliders has to be a trigger. Unity also needs a
                    // Rigidbody on one of them before it sends trigger messages, which is not
                    // checked here, so two static colliders still trigger each other.
                    if (a.gameObject == b.gameObject || !(Trigger(a) || Trigger(b))) continue;
                    if (Overlap(a, b)) now.Add((a, b));
                }
        }

        static bool Trigger(Component c) { return c is Collider c3 ? c3.isTrigger : ((Collider2D)c).isTrigger; }
        static bool Live(object c) { return c is Collider c3 ? c3.Live : ((Collider2D)c).Live; }

        static bool Overlap(Component a, Component b)
        {
            if (a is Collider a3)
            {
                a3.Box(out var ca, out var ha);
                ((Collider)b).Box(out var cb, out var hb);
                for (int i = 0; i < 3; i++)
                    if (Math.Abs(ca[i] - cb[i]) >= ha[i] + hb[i]) return false;
                return true;
            }
            ((Collider2D)a).Box(out var pa, out var qa);
            ((Collider2D)b).Box(out var pb, out var qb);
            return Math.Abs(pa.x - pb.x) < qa.x + qb.x && Math.Abs(pa.y - pb.y) < qa.y + qb.y;
        }

        static void Both((object, object) p, string phase)
        {
            var a = (Component)p.Item1;
            var b = (Component)p.Item2;
            string m = "OnTrigger" + phase + (a is Collider2D ? "2D" : "");
            Deliver(a.gameObject, m, b);
            if (Live(a) && Live(b)) Deliver(b.gameObject, m, a);
        }

        static void Deliver(GameObject go, string method, object arg)
        {
            if (go.activeInHierarchy) Runtime.Send(go, method, arg, true);
        }

        static void Move(Rigidbody2D b, float dt)
        {
            var t = b.transform;
            var v = b.velocity + new Vector2(0, Gravity2D * dt);
            t.position += (Vector3)(v * dt);
            Collider2D own = null;
            foreach (var c in b.gameObject.components)
                if (c is Collider2D c2 && c2.Live && !c2.isTrigger) { own = c2; break; }
            if (own == null) { b.velocity = v; return; }
            var hits = new List<Collider2D>();
            foreach (var comp in Runtime.components.ToArray())
            {
                if (!(comp is Collider2D other) || !other.Live || other.isTrigger || other.gameObject == b.gameObject) continue;
                own.Box(out var pa, out var qa);
                other.Box(out var pb, out var qb);
                float dx = qa.x + qb.x - Math.Abs(pa.x - pb.x), dy = qa.y + qb.y - Math.Abs(pa.y - pb.y);
                if (dx < -1e-4f || dy < -1e-4f) { contacts.Remove((own, other)); continue; }
                if (dx > 0 && dy > 0)
                {
                    // put back out along the axis of least penetration
                    if (dx < dy)
                    {
                        float s = pa.x < pb.x ? -1 : 1;
                        t.position += new Vector3(s * dx, 0, 0);
                        if (v.x * s < 0) v.x = 0;
                    }
                    else
                    {
                        float s = pa.y < pb.y ? -1 : 1;
                        t.position += new Vector3(0, s * dy, 0);
                        if (v.y * s < 0) v.y = 0;
                    }
                }
                if (contacts.Add((own, other))) hits.Add(other);
            }
            b.velocity = v;
            foreach (var other in hits)
            {
                // Only OnCollisionEnter2D is ever sent, whereas Unity also sends OnCollisionStay2D
                // while a contact lasts and OnCollisionExit2D when it ends.
                Deliver(b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = other });
                Deliver(other.gameObject, "OnCollisionEnter2D", new Collision2D { collider = own });
            }
        }

        sealed class PairComparer : IEqualityComparer<(object, object)>
        {
            public static readonly PairComparer Instance = new PairComparer();
            public bool Equals((object, object) x, (object, object) y) { return ReferenceEquals(x.Item1, y.Item1) && ReferenceEquals(x.Item2, y.Item2); }
            public int GetHashCode((object, object) p) { return RuntimeHelpers.GetHashCode(p.Item1) * 31 + RuntimeHelpers.GetHashCode(p.Item2); }
        }
    }
}
