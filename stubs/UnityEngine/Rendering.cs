// Stand-in for Unity's engine (UnityEngine): rendering values (camera, renderers, sprites, textures,
// particles), kept but never drawn.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The active camera object tagged MainCamera in the live scene.
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }

    public class Material : Object
    {
        internal Renderer owner;
        public Color color = Color.white;

        public Material() { }
    }

    public class Renderer : Component
    {
        Material own;
        public int sortingOrder;

        // As in Unity: the first read gives this renderer its own material.
        public Material material
        {
            get
            {
                if (own == null || own.owner != this)
                {
                    own = new Material();
                    own.owner = this;
                }
                return own;
            }
        }
    }

    public class SkinnedMeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;

        // Sprite size in units times the world scale.
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 size = sprite == null ? new Vector3(0, 0, 0) : sprite.size;
                return new Bounds { size = new Vector3(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y), System.Math.Abs(size.z * s.z)) };
            }
        }
    }

    public class Sprite : Object
    {
        internal Vector3 size = new Vector3(1, 1, 0);   // in units; a blank sprite is 1×1

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            return new Sprite { size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0) };
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        internal Texture2D(int width, int height) { this.width = width; this.height = height; }

        // A PNG gives its size from the IHDR header.
        public bool LoadImage(byte[] bytes)
        {
            byte[] sig = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            if (bytes == null || bytes.Length < 24) return false;
            for (int i = 0; i < 8; i++) if (bytes[i] != sig[i]) return false;
            width = (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19];
            height = (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23];
            return true;
        }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
        public void Stop() { }
    }
}
