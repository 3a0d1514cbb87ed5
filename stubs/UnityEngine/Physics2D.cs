// Stand-in for Unity's engine (UnityEngine): 2D physics values (bodies, colliders, layers), kept but
// not simulated; line and ray casts test the boxes of BoxCollider2Ds; the player's contacts go through Host.Touch.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;

        // The velocity change of one 0.02 s physics step for a unit mass and inertia.
        public void AddForce(Vector2 force) { velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f); }
        public void AddTorque(float torque) { }   // rotation is not kept
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        // World-space box, axis-aligned (rotation ignored).
        internal void WorldBox(out Vector2 min, out Vector2 max)
        {
            Vector3 s = transform.lossyScale, p = transform.position;
            float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y;
            float hx = System.Math.Abs(size.x * s.x) / 2f, hy = System.Math.Abs(size.y * s.y) / 2f;
            min = new Vector2(cx - hx, cy - hy);
            max = new Vector2(cx + hx, cy + hy);
        }
    }

    public class PolygonCollider2D : Collider2D { }

    public class Collision2D
    {
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }

        internal Collision2D(GameObject other) { gameObject = other; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }

        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public struct LayerMask
    {
        internal static readonly string[] names = new string[32];

        static LayerMask() { names[0] = "Default"; names[5] = "UI"; }

        public static int NameToLayer(string layerName) { return System.Array.IndexOf(names, layerName); }
    }

    public static class Physics2D
    {
        static readonly bool[,] ignored = new bool[32, 32];

        static Physics2D() { Host.OnReset += () => System.Array.Clear(ignored); }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { ignored[layer1, layer2] = ignored[layer2, layer1] = ignore; }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return ignored[layer1, layer2]; }

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            return Cast(start, end - start, layerMask);
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            float len = direction.magnitude;
            if (len == 0f) return new RaycastHit2D();
            return Cast(origin, direction / len * distance, layerMask);
        }

        // The nearest box that the segment start → start+delta meets (a start inside a box hits at once).
        static RaycastHit2D Cast(Vector2 start, Vector2 delta, int layerMask)
        {
            RaycastHit2D best = new RaycastHit2D();
            float bestT = float.MaxValue;
            foreach (BoxCollider2D box in Host.SceneObjectsOf<BoxCollider2D>())
            {
                if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
                box.WorldBox(out Vector2 min, out Vector2 max);
                float t0 = 0f, t1 = 1f;
                if (!Slab(start.x, delta.x, min.x, max.x, ref t0, ref t1) || !Slab(start.y, delta.y, min.y, max.y, ref t0, ref t1) || t0 >= bestT) continue;
                bestT = t0;
                best = new RaycastHit2D { collider = box };
            }
            return best;
        }

        static bool Slab(float s, float d, float min, float max, ref float t0, ref float t1)
        {
            if (d == 0f) return s >= min && s <= max;
            float a = (min - s) / d, b = (max - s) / d;
            if (a > b) { float t = a; a = b; b = t; }
            t0 = System.Math.Max(t0, a);
            t1 = System.Math.Min(t1, b);
            return t0 <= t1;
        }
    }

    public static partial class Host
    {
        // The player names the project's layers (LayerMask.NameToLayer answers from these).
        public static void SetLayerName(int index, string name) { LayerMask.names[index] = name; }

        // A and B touch: nothing if their layers are ignored or one has no enabled Collider2D; else
        // OnTriggerEnter2D on both if either collider is a trigger, otherwise OnCollisionEnter2D on both.
        public static void Touch(GameObject a, GameObject b)
        {
            if (Physics2D.GetIgnoreLayerCollision(a.layer, b.layer)) return;
            Collider2D ca = a.GetComponentInChildren<Collider2D>(), cb = b.GetComponentInChildren<Collider2D>();
            if (ca == null || cb == null || !ca.enabled || !cb.enabled)
            {
                Debug.Log("touch: " + (ca == null || !ca.enabled ? a.name : b.name) + " has no enabled Collider2D");
                return;
            }
            if (ca.isTrigger || cb.isTrigger)
            {
                a.SendMessage("OnTriggerEnter2D", cb, SendMessageOptions.DontRequireReceiver);
                b.SendMessage("OnTriggerEnter2D", ca, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                a.SendMessage("OnCollisionEnter2D", new Collision2D(b), SendMessageOptions.DontRequireReceiver);
                b.SendMessage("OnCollisionEnter2D", new Collision2D(a), SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
