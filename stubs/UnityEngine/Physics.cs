// Stand-in for the game engine (UnityEngine): plain physics. A collider is a box on its object;
// bodies fall under gravity, stop against solid boxes and tell triggers when they enter, stay and
// leave.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Every collider here is an axis-aligned box: center is added unscaled and rotation is
    /// ignored, unlike Unity, where Collider is a base class and a BoxCollider scales its center
    /// and turns with its object.
    /// </summary>
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public bool isTrigger;

        internal Vector3 min { get { return transform.position + center - half; } }
        internal Vector3 max { get { return transform.position + center + half; } }
        Vector3 half
        {
            get
            {
                Vector3 scale = transform.localScale;
                return new Vector3(size.x * scale.x, size.y * scale.y, size.z * scale.z) / 2;
            }
        }

        internal bool Overlaps(Collider other)
        {
            Vector3 a = min, b = max, c = other.min, d = other.max;
            return a.x < d.x && b.x > c.x && a.y < d.y && b.y > c.y && a.z < d.z && b.z > c.z;
        }

        internal bool Contains(Vector3 p)
        {
            Vector3 a = min, b = max;
            return p.x > a.x && p.x < b.x && p.y > a.y && p.y < b.y && p.z > a.z && p.z < b.z;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collision
    {
        public Collider collider;
    }

    public static class Physics
    {
        const float gravity = -9.81f;
        const float gap = 1e-4f;
        static Dictionary<Collider, List<Collider>> contacts = new Dictionary<Collider, List<Collider>>();
        static HashSet<(Collider body, Collider trigger)> inside = new HashSet<(Collider, Collider)>();

        static List<Collider> Active()
        {
            var found = new List<Collider>();
            foreach (GameObject o in EngineLoop.objects)
            {
                var c = o.GetComponent<Collider>();
                if (c != null && o.activeInHierarchy)
                {
                    found.Add(c);
                }
            }
            return found;
        }

        /// <summary>
        /// Moves each body one axis at a time. A box in the way stops the move along that axis
        /// (the body slides along a wall); landing on a box stops the body. OnCollisionEnter goes to
        /// both once a contact; OnTrigger Enter, Stay and Exit go to the body and the trigger.
        /// </summary>
        internal static void Step(float dt)
        {
            List<Collider> colliders = Active();
            // A box with a Rigidbody is never counted as a solid here, so bodies pass through one
            // another, unlike Unity, where two rigidbodies collide.
            var solids = colliders.FindAll(c => !c.isTrigger && c.GetComponent<Rigidbody>() == null);
            var bodies = colliders.FindAll(c => c.GetComponent<Rigidbody>() != null);
            var triggers = colliders.FindAll(c => c.isTrigger);
            foreach (Collider body in bodies)
            {
                var rigidbody = body.GetComponent<Rigidbody>();
                Vector3 v = rigidbody.velocity;
                v.y += gravity * dt;
                var touched = new List<Collider>();
                bool landed = false;
                for (int axis = 0; axis < 3; axis++)
                {
                    if (v[axis] == 0)
                    {
                        continue;
                    }
                    var before = solids.FindAll(s => body.Overlaps(s));
                    Vector3 moved = body.transform.position;
                    moved[axis] += v[axis] * dt;
                    body.transform.position = moved;
                    bool blocked = false;
                    foreach (Collider solid in solids)
                    {
                        if (before.Contains(solid) || !body.Overlaps(solid))
                        {
                            continue;
                        }
                        // Back to the face of the box, a hair away, so resting stays a contact.
                        moved[axis] += v[axis] > 0 ? solid.min[axis] - gap - body.max[axis] : solid.max[axis] + gap - body.min[axis];
                        body.transform.position = moved;
                        blocked = true;
                        touched.Add(solid);
                    }
                    if (blocked)
                    {
                        landed |= axis == 1 && v.y < 0;
                        v[axis] = 0;
                    }
                }
                // Landing sets the whole velocity to zero, sideways motion too, where Unity would
                // keep the sideways motion and slow it by friction.
                rigidbody.velocity = landed ? Vector3.zero : v;
                List<Collider> previous;
                contacts.TryGetValue(body, out previous);
                foreach (Collider solid in touched)
                {
                    if (previous == null || !previous.Contains(solid))
                    {
                        // Only OnCollisionEnter is ever sent here, and the Collision carries just
                        // the collider; Unity also sends OnCollisionStay and OnCollisionExit.
                        solid.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = body });
                        body.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = solid });
                    }
                }
                contacts[body] = touched;
            }
            foreach (Collider body in bodies)
            {
                foreach (Collider trigger in triggers)
                {
                    bool was = inside.Contains((body, trigger)), now = body.Overlaps(trigger);
                    string message = now ? (was ? "OnTriggerStay" : "OnTriggerEnter") : was ? "OnTriggerExit" : null;
                    if (now)
                    {
                        inside.Add((body, trigger));
                    }
                    else
                    {
                        inside.Remove((body, trigger));
                    }
                    if (message != null)
                    {
                        trigger.gameObject.SendMessage(message, body);
                        body.gameObject.SendMessage(message, trigger);
                    }
                }
            }
            inside.RemoveWhere(p => !colliders.Contains(p.body) || !colliders.Contains(p.trigger));
        }

        /// <summary>
        /// The default mask of -1 takes in every layer, whereas Unity's default leaves out the
        /// Ignore Raycast layer.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
        }

        /// <summary>
        /// The nearest active box along the ray within the distance whose layer is in the mask; a
        /// box that the ray starts inside is passed over.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (Collider c in Active())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.Contains(ray.origin))
                {
                    continue;
                }
                float near = 0, far = float.PositiveInfinity;
                Vector3 lo = c.min, hi = c.max;
                for (int axis = 0; axis < 3 && near <= far; axis++)
                {
                    float o = ray.origin[axis], d = ray.direction[axis];
                    if (System.Math.Abs(d) < 1e-7f)
                    {
                        if (o < lo[axis] || o > hi[axis])
                        {
                            near = float.PositiveInfinity;
                        }
                        continue;
                    }
                    float t1 = (lo[axis] - o) / d, t2 = (hi[axis] - o) / d;
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (near <= far && near <= nearest)
                {
                    nearest = near;
                    hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * near };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
