// Stand-in for Unity's physics (Rigidbody, Collider, BoxCollider, Physics): values are kept; nothing is simulated.
namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;

        /// <summary>Changes velocity as one 0.02 s physics step of the force on a 1 kg body would.</summary>
        public void AddForce(Vector3 force) { velocity += force * 0.02f; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }
}
