// Stand-in for Unity's physics (UnityEngine): declarations only for now.
namespace UnityEngine
{
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    public class CharacterController : Collider
    {
        public float height = 2;
        public float radius = 0.5f;

        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion) { transform.position = transform.position + motion; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            return false;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            return false;
        }

        internal static void Step() { }
    }
}
