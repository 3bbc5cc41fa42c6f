// Stand-in for the Unity engine's 2D physics components (UnityEngine): bodies, box colliders,
// joints and the collision data. Engine.cs moves the bodies and finds the collisions; joints are
// data only.
namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float mass = 1;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = velocity + force * (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime) / mass;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    // A box of size times the object's scale, centred on its position.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class HingeJoint2D : Behaviour
    {
    }

    public class SpringJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        public float distance;
    }

    // What a script is told of the other side of a collision.
    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Rigidbody2D rigidbody { get { return gameObject.GetComponent<Rigidbody2D>(); } }
        public Transform transform { get { return gameObject.transform; } }
        public Collision2D(Collider2D other) { gameObject = other.gameObject; }
    }
}
