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
        public Material(Material source) { name = source.name; color = source.color; }
    }

    public class Renderer : Component
    {
        Material own;
        public Material sharedMaterial;
        public int sortingOrder;

        // As in Unity: the first read gives this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (own == null || own.owner != this)
                {
                    own = sharedMaterial != null ? new Material(sharedMaterial) : new Material();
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
                Vector3 size = sprite == null ? new Vector3(0, 0, 0) : sprite.bounds.size;
                return new Bounds(transform.position, new Vector3(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y), System.Math.Abs(size.z * s.z)));
            }
        }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; } = new Rect(0, 0, 100, 100);   // a blank sprite is 1×1 unit
        public float pixelsPerUnit { get; private set; } = 100f;
        public Texture2D texture { get; private set; }
        Vector2 pivot = new Vector2(50, 50);   // in pixels

        public Sprite() { }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            return new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height) };
        }

        public Bounds bounds
        {
            get
            {
                return new Bounds(new Vector3((rect.width / 2f - pivot.x) / pixelsPerUnit, (rect.height / 2f - pivot.y) / pixelsPerUnit, 0),
                    new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));
            }
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        internal byte[] data;

        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        // Keeps the bytes; a PNG gives its size from the IHDR header.
        public bool LoadImage(byte[] bytes)
        {
            byte[] sig = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            if (bytes == null || bytes.Length < 24) return false;
            for (int i = 0; i < 8; i++) if (bytes[i] != sig[i]) return false;
            data = bytes;
            width = (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19];
            height = (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23];
            return true;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
