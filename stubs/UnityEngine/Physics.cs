// A stand-in for the Unity engine, which cannot run here: colliders as boxes, queries and contacts.
// No forces: nothing falls or moves by itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal bool takesPart => this && enabled && gameObject.activeInHierarchy;

        internal bool hasRigidbody
        {
            get
            {
                for (Transform t = transform; t; t = t.parent)
                    if (t.GetComponent<Rigidbody>())
                        return true;
                return false;
            }
        }

        //The box that holds the collider, turned with its object: a unit box unless it is a BoxCollider.
        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            BoxCollider box = this as BoxCollider;
            Vector3 half = (box ? box.size : Vector3.one) * 0.5f;
            Quaternion turn = transform.rotation;
            Vector3 middle = transform.position + turn * (box ? box.center : Vector3.zero);
            Vector3 reach = Vector3.Abs(turn * new Vector3(half.x, 0, 0)) + Vector3.Abs(turn * new Vector3(0, half.y, 0)) + Vector3.Abs(turn * new Vector3(0, 0, half.z));
            min = middle - reach;
            max = middle + reach;
        }

        internal bool Holds(Vector3 point)
        {
            Bounds(out Vector3 min, out Vector3 max);
            for (int i = 0; i < 3; i++)
                if (point[i] < min[i] || point[i] > max[i])
                    return false;
            return true;
        }

        internal Vector3 ClosestPoint(Vector3 point)
        {
            Bounds(out Vector3 min, out Vector3 max);
            return new Vector3(Math.Clamp(point.x, min.x, max.x), Math.Clamp(point.y, min.y, max.y), Math.Clamp(point.z, min.z, max.z));
        }

        internal bool Touches(Collider other)
        {
            Bounds(out Vector3 min, out Vector3 max);
            other.Bounds(out Vector3 otherMin, out Vector3 otherMax);
            for (int i = 0; i < 3; i++)
                if (min[i] > otherMax[i] + Physics.skin || otherMin[i] > max[i] + Physics.skin)
                    return false;
            return true;
        }

        //How far along the ray the box is met, or infinity.
        internal float RayDistance(Vector3 origin, Vector3 direction)
        {
            Bounds(out Vector3 min, out Vector3 max);
            float near = 0, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(direction[i]) < 1e-6f)
                {
                    if (origin[i] < min[i] || origin[i] > max[i])
                        return float.PositiveInfinity;
                    continue;
                }
                float one = (min[i] - origin[i]) / direction[i], two = (max[i] - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(one, two));
                far = Math.Min(far, Math.Max(one, two));
            }
            return near <= far ? near : float.PositiveInfinity;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;

        public Vector3 position => transform.position;

        /// <summary>
        /// This stub moves the body at once, while Unity's MovePosition takes effect on the next
        /// physics step.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;

        /// <summary>
        /// The mode is ignored here: the vector is always added to velocity, as a VelocityChange
        /// would be, and velocity itself never moves the body.
        /// </summary>
        public void AddRelativeForce(float x, float y, float z, ForceMode mode) => velocity += transform.rotation * new Vector3(x, y, z);
    }

    public enum ForceMode
    {
        VelocityChange = 2
    }

    public class Collision
    {
        internal Collision(Collider collider) => this.collider = collider;

        public Collider collider { get; }

        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        internal const float skin = 0.001f;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders() => Host.objects.SelectMany(o => o.components).OfType<Collider>().Where(c => c.takesPart).ToList();

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
            => Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Vector3.Distance(position, c.ClosestPoint(position)) <= radius).ToArray();

        //A collider that holds the ray's origin is not met, as in Unity.
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
            => Colliders().Any(c => !c.Holds(origin) && c.RayDistance(origin, direction.normalized) <= maxDistance);

        internal static void Clear() => touching.Clear();

        //Sends the trigger and collision messages of the pairs that touch now or touched last frame.
        internal static void Contacts()
        {
            List<Collider> colliders = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if ((colliders[i].hasRigidbody || colliders[j].hasRigidbody) && colliders[i].Touches(colliders[j]))
                        now.Add((colliders[i], colliders[j]));

            foreach ((Collider a, Collider b) in now)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    if (!touching.Contains((a, b)))
                        Tell(a, b, "OnTriggerEnter");
                }
                else
                {
                    // Only Stay is sent for a solid pair, first frame included, while Unity sends
                    // OnCollisionEnter on the first frame and OnCollisionStay after it; triggers
                    // get Enter and Exit here but no OnTriggerStay.
                    Tell(a, b, "OnCollisionStay");
                }
            }
            foreach ((Collider a, Collider b) in touching)
                if (!now.Contains((a, b)) && a.takesPart && b.takesPart)
                    Tell(a, b, a.isTrigger || b.isTrigger ? "OnTriggerExit" : "OnCollisionExit");
            touching = now;
        }

        static void Tell(Collider a, Collider b, string message)
        {
            foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) })
                foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                    behaviour.Send(message, message.StartsWith("OnTrigger") ? (object)other : new Collision(other));
        }
    }
}
