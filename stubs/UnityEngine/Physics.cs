// Stand-in for the Unity engine (UnityEngine): rigidbodies and box colliders as world-aligned boxes.
// A step applies gravity and forces, moves each body until it touches a solid collider, and sends
// OnCollisionEnter/OnCollisionStay and OnTriggerEnter to both objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Acceleration,
        Impulse,
        VelocityChange
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;
        internal Vector3 pendingAcceleration, pendingVelocityChange;

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        /// <summary>Applied at the next physics step.</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Force || mode == ForceMode.Acceleration) pendingAcceleration = pendingAcceleration + (mode == ForceMode.Force ? force / mass : force);
            else pendingVelocityChange = pendingVelocityChange + (mode == ForceMode.Impulse ? force / mass : force);
        }

        /// <summary>Moves this body's collider along the direction; true on touching a solid collider
        /// within the distance, with the point on its surface and its normal.</summary>
        public bool SweepTest(Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default;
            var own = collider;
            // Sweeps only the first collider, as a world-aligned box, while Unity sweeps every
            // collider on the rigidbody with its real shape.
            return own != null && Physics.Sweep(own, direction.normalized * distance, out hitInfo);
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;

        public virtual Bounds bounds => new Bounds(transform.position, new Vector3(0, 0, 0));
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                // The box stays on the world axes: rotation moves only the centre and never turns
                // the size, while Unity's bounds enclose the rotated box.
                var scaled = Vector3.Scale(size, transform.lossyScale);
                return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(scaled.x), Math.Abs(scaled.y), Math.Abs(scaled.z)));
            }
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset()
        {
            gravity = new Vector3(0, -9.81f, 0);
            touching.Clear();
        }

        static IEnumerable<Collider> Colliders() => Engine.Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed);

        static bool SameBody(Collider a, Collider b) => ReferenceEquals(a.transform.root, b.transform.root);

        /// <summary>Sweeps the collider's box by the movement against solid colliders that it does not
        /// already overlap; the hit gives the contact point on the other's surface.</summary>
        internal static bool Sweep(Collider mover, Vector3 movement, out RaycastHit hit)
        {
            hit = default;
            var box = mover.bounds;
            float best = float.MaxValue;
            foreach (var other in Colliders())
            {
                if (other.isTrigger || SameBody(mover, other) || other.bounds.Intersects(box)) continue;
                var o = other.bounds;
                var grown = new Bounds(o.center, o.size + box.size);
                if (RayBox(box.center, movement, grown, out float t, out var normal) && t <= 1 && t < best)
                {
                    best = t;
                    var centre = box.center + movement * t;
                    hit = new RaycastHit
                    {
                        point = centre - Vector3.Scale(normal, box.extents),
                        normal = normal,
                        distance = movement.magnitude * t,
                        collider = other
                    };
                }
            }
            return best <= 1;
        }

        /// <summary>Entry fraction of the segment origin..origin+delta into the box, and the normal
        /// of the face it enters.</summary>
        static bool RayBox(Vector3 origin, Vector3 delta, Bounds box, out float entry, out Vector3 normal)
        {
            float tMin = 0, tMax = float.MaxValue;
            normal = new Vector3(0, 0, 0);
            float[] o = { origin.x, origin.y, origin.z }, d = { delta.x, delta.y, delta.z }, lo = { box.min.x, box.min.y, box.min.z }, hi = { box.max.x, box.max.y, box.max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i])
                    {
                        entry = 0;
                        return false;
                    }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                float near = Math.Min(t1, t2), far = Math.Max(t1, t2);
                if (near > tMin)
                {
                    tMin = near;
                    normal = new Vector3(i == 0 ? -Math.Sign(d[i]) : 0, i == 1 ? -Math.Sign(d[i]) : 0, i == 2 ? -Math.Sign(d[i]) : 0);
                }
                tMax = Math.Min(tMax, far);
            }
            entry = tMin;
            return tMin <= tMax;
        }

        public static bool CheckSphere(Vector3 position, float radius)
        {
            foreach (var c in Colliders())
            {
                if (c.isTrigger) continue;
                var b = c.bounds;
                var closest = new Vector3(Mathf.Clamp(position.x, b.min.x, b.max.x), Mathf.Clamp(position.y, b.min.y, b.max.y), Mathf.Clamp(position.z, b.min.z, b.max.z));
                if (Vector3.Distance(closest, position) <= radius) return true;
            }
            return false;
        }

        internal static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float best = float.MaxValue;
            // Reach is capped at 10000 units here, while Unity's Raycast without a distance has no
            // limit.
            foreach (var c in Colliders())
                if (RayBox(ray.origin, ray.direction * 10000, c.bounds, out float t, out var normal) && t < best && t > 0)
                {
                    best = t;
                    hit = new RaycastHit { point = ray.origin + ray.direction * 10000 * t, normal = normal, distance = 10000 * t, collider = c };
                }
            return best < float.MaxValue;
        }

        internal static void Step(float dt)
        {
            var now = new HashSet<(Collider, Collider)>();
            var bodies = Engine.Live().Select(g => g.rigidbody).Where(r => r != null).ToList();
            foreach (var body in bodies)
            {
                if (body.destroyed) continue;
                if (body.useGravity) body.velocity = body.velocity + gravity * dt;
                body.velocity = body.velocity + body.pendingAcceleration * dt + body.pendingVelocityChange;
                body.pendingAcceleration = body.pendingVelocityChange = new Vector3(0, 0, 0);
                var movement = body.velocity * dt;
                var own = body.collider;
                var start = own?.bounds;
                // Any blocked move stops at the contact and zeroes the whole velocity, while Unity
                // keeps sliding motion along the surface.
                if (own != null && movement.magnitude > 0 && Sweep(own, movement, out var hit))
                {
                    movement = movement * (hit.distance / movement.magnitude);
                    body.velocity = new Vector3(0, 0, 0);
                }
                body.transform.position = body.transform.position + movement;
                if (own == null) continue;
                var end = own.bounds;
                var swept = Union(start.Value, end);
                var touchBox = new Bounds(end.center, end.size + new Vector3(0.02f, 0.02f, 0.02f));
                foreach (var other in Colliders().ToList())
                {
                    if (SameBody(own, other) || !(other.isTrigger || own.isTrigger ? swept.Intersects(other.bounds) : touchBox.Intersects(other.bounds))) continue;
                    var pair = (own, other);
                    if (now.Contains((other, own))) continue;
                    now.Add(pair);
                    // Only enter and stay messages are sent: leaving a contact sends nothing,
                    // while Unity sends OnTriggerExit and OnCollisionExit, and OnTriggerStay
                    // during overlap.
                    bool wasTouching = touching.Contains(pair) || touching.Contains((other, own));
                    if (other.isTrigger || own.isTrigger)
                    {
                        if (!wasTouching)
                        {
                            Engine.SendToScripts(own.gameObject, "OnTriggerEnter", other);
                            Engine.SendToScripts(other.gameObject, "OnTriggerEnter", own);
                        }
                    }
                    else
                    {
                        var message = wasTouching ? "OnCollisionStay" : "OnCollisionEnter";
                        Engine.SendToScripts(own.gameObject, message, new Collision { gameObject = other.gameObject, collider = other });
                        Engine.SendToScripts(other.gameObject, message, new Collision { gameObject = own.gameObject, collider = own });
                    }
                    if (own.destroyed || own.gameObject.destroyed) break;
                }
            }
            touching = now;
        }

        static Bounds Union(Bounds a, Bounds b)
        {
            var min = new Vector3(Math.Min(a.min.x, b.min.x), Math.Min(a.min.y, b.min.y), Math.Min(a.min.z, b.min.z));
            var max = new Vector3(Math.Max(a.max.x, b.max.x), Math.Max(a.max.y, b.max.y), Math.Max(a.max.z, b.max.z));
            return new Bounds((min + max) / 2, max - min);
        }
    }
}
