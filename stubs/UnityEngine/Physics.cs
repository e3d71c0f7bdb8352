// Stand-in for Unity's 2D physics: Rigidbody2D integrates velocity, gravity, drag, forces and
// torque; overlapping circle and box colliders send OnTriggerEnter2D/Stay2D/Exit2D and
// OnCollisionEnter2D/Exit2D, except between layers the project set apart; there is no collision
// response. Physics2D casts answer from the same shapes. The 3D Rigidbody and Collision only hold
// what is set.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }
    public enum ForceMode { Force, Impulse }

    public class PhysicsMaterial2D : Object { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity, drag, angularDrag = 0.05f, gravityScale = 1f;
        public bool isKinematic;
        public PhysicsMaterial2D sharedMaterial;

        public Vector2 position { get { return transform.position; } set { transform.position = value; } }
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            // Neither force mode divides by mass, as if every body had a mass of 1; Unity divides
            // the force or impulse by the body's mass.
            velocity += force * (mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime);
        }
        public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force)
        {
            // Torque is not divided by the body's inertia here, unlike Unity, which does divide
            // it.
            angularVelocity += torque * Mathf.Rad2Deg * (mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime);
        }

        internal void Integrate(float dt)
        {
            if (!gameObject.activeInHierarchy) return;
            if (!isKinematic)
            {
                velocity += Physics2D.gravity * gravityScale * dt;
                velocity *= 1f / (1f + drag * dt);
                angularVelocity *= 1f / (1f + angularDrag * dt);
            }
            transform.position += (Vector3)(velocity * dt);
            if (angularVelocity != 0f) transform.Rotate(0f, 0f, angularVelocity * dt);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public PhysicsMaterial2D sharedMaterial;

        public Rigidbody2D attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody2D>(); } }
        internal Vector2 Center { get { return transform.position; } }
        internal virtual Vector2 HalfSize { get { return Vector2.zero; } }
        internal virtual float Radius { get { return 0f; } }

        internal float Scale { get { Vector3 s = transform.lossyScale; return Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)); } }

        internal bool Overlaps(Vector2 c, float r)
        {
            Vector2 me = Center;
            if (Radius > 0f || HalfSize == Vector2.zero) return Vector2.Distance(me, c) <= Radius + r;
            Vector2 h = HalfSize;
            Vector2 closest = new Vector2(Mathf.Clamp(c.x, me.x - h.x, me.x + h.x), Mathf.Clamp(c.y, me.y - h.y, me.y + h.y));
            return Vector2.Distance(closest, c) <= r;
        }

        internal bool Overlaps(Collider2D o)
        {
            if (Radius > 0f || HalfSize == Vector2.zero) return o.Overlaps(Center, Radius);
            if (o.Radius > 0f || o.HalfSize == Vector2.zero) return Overlaps(o.Center, o.Radius);
            Vector2 a = Center, b = o.Center, ha = HalfSize, hb = o.HalfSize;
            // Boxes stay axis-aligned whatever the object's rotation, unlike Unity, where a box
            // collider turns with its transform.
            return Mathf.Abs(a.x - b.x) <= ha.x + hb.x && Mathf.Abs(a.y - b.y) <= ha.y + hb.y;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override float Radius { get { return radius * Scale; } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 HalfSize
        {
            get { Vector3 s = transform.lossyScale; return new Vector2(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y)) / 2f; }
        }
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        public Collider2D collider;
        public ContactPoint2D[] contacts;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);
        static readonly HashSet<int> ignoredLayers = new HashSet<int>();

        /// <summary>The project's layer collision matrix: colliders on these two layers never meet.</summary>
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore) ignoredLayers.Add(LayerPair(layer1, layer2)); else ignoredLayers.Remove(LayerPair(layer1, layer2));
        }

        static int LayerPair(int a, int b) { return System.Math.Min(a, b) * 32 + System.Math.Max(a, b); }
        static readonly Dictionary<KeyValuePair<Collider2D, Collider2D>, bool> contacts = new Dictionary<KeyValuePair<Collider2D, Collider2D>, bool>();

        static List<Collider2D> Colliders()
        {
            List<Collider2D> list = new List<Collider2D>();
            foreach (GameObject go in Loop.Objects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider2D col && col.enabled) list.Add(col);
            return list;
        }

        /// <summary>
        /// The default mask of -1 includes every layer, unlike Unity, whose default leaves out the
        /// Ignore Raycast layer.
        /// </summary>
        public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance = Mathf.Infinity, int layerMask = -1)
        {
            RaycastHit2D[] all = CircleCastAll(origin, radius, direction, distance, layerMask);
            return all.Length > 0 ? all[0] : new RaycastHit2D();
        }

        public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction, float distance = Mathf.Infinity, int layerMask = -1)
        {
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            Vector2 dir = direction.normalized;
            float reach = dir == Vector2.zero ? 0f : Mathf.Min(distance, 10000f);
            float step = Mathf.Max(radius * 0.5f, 0.05f);
            foreach (Collider2D c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                for (float d = 0f; d <= reach; d += step)
                    if (c.Overlaps(origin + dir * d, radius))
                    {
                        // A hit's point is the collider's center, and its distance is found in
                        // steps along the cast, unlike Unity, which reports the contact point and
                        // exact distance.
                        hits.Add(new RaycastHit2D { collider = c, point = c.Center, distance = d });
                        break;
                    }
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        internal static void Simulate(float dt)
        {
            foreach (GameObject go in Loop.Objects())
                foreach (Component c in go.components.ToArray())
                    if (c is Rigidbody2D rb) rb.Integrate(dt);

            List<Collider2D> cols = Colliders();
            HashSet<KeyValuePair<Collider2D, Collider2D>> now = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if ((ra == null && rb == null) || ra == rb) continue;
                    if (ignoredLayers.Contains(LayerPair(a.gameObject.layer, b.gameObject.layer))) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic)) continue;
                    if (a.Overlaps(b)) now.Add(new KeyValuePair<Collider2D, Collider2D>(a, b));
                }
            foreach (KeyValuePair<Collider2D, Collider2D> p in now)
            {
                bool trigger = p.Key.isTrigger || p.Value.isTrigger;
                if (!contacts.ContainsKey(p)) { contacts[p] = trigger; Send(p.Key, p.Value, trigger, "Enter"); }
                else if (trigger) Send(p.Key, p.Value, true, "Stay");
            }
            foreach (KeyValuePair<KeyValuePair<Collider2D, Collider2D>, bool> old in contacts.ToList())
                if (!now.Contains(old.Key))
                {
                    contacts.Remove(old.Key);
                    if (!old.Key.Key.destroyed && !old.Key.Value.destroyed) Send(old.Key.Key, old.Key.Value, old.Value, "Exit");
                }
        }

        static void Send(Collider2D a, Collider2D b, bool trigger, string phase)
        {
            // Touching colliders never get OnCollisionStay2D here, unlike Unity, which sends it
            // every step while they stay in contact.
            if (!trigger && phase == "Stay") return;
            Deliver(a, b, trigger, phase);
            Deliver(b, a, trigger, phase);
        }

        static void Deliver(Collider2D self, Collider2D other, bool trigger, string phase)
        {
            if (self.destroyed || other.destroyed) return;
            List<GameObject> targets = new List<GameObject> { self.gameObject };
            Rigidbody2D body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) targets.Add(body.gameObject);
            object arg = other;
            if (!trigger)
                arg = new Collision2D { collider = other, contacts = new[] { new ContactPoint2D { point = (self.Center + other.Center) / 2f } } };
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
            foreach (GameObject go in targets)
                if (!go.destroyed)
                    foreach (Component c in go.components.ToArray()) Loop.Call(c, message, arg);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        /// <summary>
        /// Force and torque are added as given, with no time step, mass or mode, unlike Unity,
        /// which scales Force by the time step and divides by mass.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { velocity += force; }
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { angularVelocity += torque; }
    }

    public class Collider : Behaviour { }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }
}
