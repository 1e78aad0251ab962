// Stand-in for Unity's physics (UnityEngine), plain: axis-aligned boxes, a character controller
// that lands on solid tops, trigger messages for character controllers, and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public bool isTrigger;

        /// <summary>
        /// The world's axis-aligned bounds of the box, scaled and turned with its object.
        /// </summary>
        internal virtual void GetBounds(out Vector3 min, out Vector3 max)
        {
            min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            max = -min;
            for (int corner = 0; corner < 8; corner++)
            {
                var sign = new Vector3((corner & 1) == 0 ? -0.5f : 0.5f, (corner & 2) == 0 ? -0.5f : 0.5f, (corner & 4) == 0 ? -0.5f : 0.5f);
                Vector3 p = transform.TransformPoint(center + Vector3.Scale(size, sign));
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
        }
    }

    public class BoxCollider : Collider { }

    public class CharacterController : Collider
    {
        public float height = 2;
        public float radius = 0.5f;

        public bool isGrounded { get; private set; }

        internal override void GetBounds(out Vector3 min, out Vector3 max)
        {
            // The controller is an upright box here, radius out on x and z and half the height on
            // y around its centre, where Unity uses a capsule.
            Vector3 middle = transform.TransformPoint(center);
            var extents = new Vector3(radius, height / 2, radius);
            min = middle - extents;
            max = middle + extents;
        }

        /// <summary>
        /// Moves the object; going down into the top of a solid box below puts it on that top and
        /// grounds it. Walls do not block.
        /// </summary>
        public void Move(Vector3 motion)
        {
            GetBounds(out Vector3 oldMin, out _);
            transform.position = transform.position + motion;
            isGrounded = false;
            if (motion.y >= 0) return;
            GetBounds(out Vector3 min, out Vector3 max);
            float? top = null;
            foreach (Collider solid in Physics.Colliders().Where(c => !c.isTrigger && !(c is CharacterController)))
            {
                solid.GetBounds(out Vector3 boxMin, out Vector3 boxMax);
                bool below = min.x < boxMax.x && max.x > boxMin.x && min.z < boxMax.z && max.z > boxMin.z;
                if (below && oldMin.y >= boxMax.y - 1e-3f && min.y <= boxMax.y && (top == null || boxMax.y > top)) top = boxMax.y;
            }
            if (top == null) return;
            transform.position = transform.position + new Vector3(0, top.Value - min.y, 0);
            isGrounded = true;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static List<Collider> Colliders()
        {
            return Loop.objects.Where(o => o.inScene && o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            return Raycast(origin, direction, out _, maxDistance);
        }

        /// <summary>
        /// The nearest active box, trigger or not, that the ray meets within the distance; boxes
        /// the ray starts in are passed over.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            Vector3 d = direction.normalized;
            if (d.magnitude == 0) return false;
            float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
            float best = maxDistance;
            foreach (Collider collider in Colliders())
            {
                // A turned box is tested through these axis-aligned bounds, which enclose it, so
                // the ray can hit corners of empty space that Unity's test of the turned box
                // itself would miss.
                collider.GetBounds(out Vector3 min, out Vector3 max);
                float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
                if (Enumerable.Range(0, 3).All(i => o[i] > lo[i] && o[i] < hi[i])) continue;
                float near = 0, far = best;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(dir[i]) < 1e-7f)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i]) far = -1;
                        continue;
                    }
                    float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near > far) continue;
                best = near;
                hitInfo = new RaycastHit { collider = collider };
            }
            return hitInfo.collider != null;
        }

        /// <summary>
        /// After a fixed step: OnTriggerEnter, OnTriggerStay or OnTriggerExit to the scripts on
        /// both objects when a character controller starts, keeps or stops overlapping an active
        /// trigger box.
        /// </summary>
        internal static void Step()
        {
            List<Collider> colliders = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            foreach (CharacterController controller in colliders.OfType<CharacterController>())
            {
                controller.GetBounds(out Vector3 min, out Vector3 max);
                foreach (Collider trigger in colliders.Where(c => c.isTrigger && c.gameObject != controller.gameObject))
                {
                    trigger.GetBounds(out Vector3 boxMin, out Vector3 boxMax);
                    // The overlap test compares axis-aligned bounds, so turned trigger boxes and
                    // the box standing in for the controller's capsule can overlap here where
                    // Unity's shapes would not.
                    if (min.x < boxMax.x && max.x > boxMin.x && min.y < boxMax.y && max.y > boxMin.y && min.z < boxMax.z && max.z > boxMin.z)
                    {
                        now.Add((controller, trigger));
                    }
                }
            }
            HashSet<(Collider, Collider)> before = touching;
            touching = now;
            foreach ((Collider, Collider) pair in now) Send(pair, before.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach ((Collider, Collider) pair in before.Where(p => !now.Contains(p)))
            {
                if (pair.Item1.gameObject.activeInHierarchy && pair.Item2.gameObject.activeInHierarchy) Send(pair, "OnTriggerExit");
            }
        }

        static void Send((Collider controller, Collider trigger) pair, string message)
        {
            foreach (MonoBehaviour script in pair.trigger.gameObject.GetComponents<MonoBehaviour>()) Loop.Call(script, message, pair.controller);
            foreach (MonoBehaviour script in pair.controller.gameObject.GetComponents<MonoBehaviour>()) Loop.Call(script, message, pair.trigger);
        }
    }
}
