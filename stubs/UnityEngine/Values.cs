// Stand-in for Unity's engine (UnityEngine): value types Mathf, Random, Color, Rect, Bounds.
namespace UnityEngine
{
    public static class Mathf
    {
        // Math.Round rounds halves to even, as Unity does.
        public static int RoundToInt(float f) { return (int)System.Math.Round(f); }

        // Critically damped spring towards target, never overshooting it.
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            float deltaTime = Time.deltaTime;
            if (deltaTime <= 0f) return current;
            smoothTime = System.Math.Max(0.0001f, smoothTime);
            float omega = 2f / smoothTime;
            float x = omega * deltaTime;
            float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
            float change = current - target;
            float goal = target;
            target = current - change;
            float temp = (currentVelocity + omega * change) * deltaTime;
            currentVelocity = (currentVelocity - omega * temp) * exp;
            float output = target + (change + temp) * exp;
            if (goal - current > 0f == output > goal)
            {
                output = goal;
                currentVelocity = 0f;
            }
            return output;
        }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();

        // For tests: a repeatable sequence.
        public static void InitState(int seed) { rng = new System.Random(seed); }

        // 0 to 1, both included.
        public static float value { get { return rng.Next(0, (1 << 24) + 1) / (float)(1 << 24); } }

        // Max included.
        public static float Range(float min, float max) { return min + (max - min) * value; }

        // Max excluded; with max below min the result lies in [max, min).
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            int lo = System.Math.Min(min, max);
            return lo + (int)(rng.NextInt64((long)System.Math.Max(min, max) - lo));
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }

        public static Color white { get { return new Color(1f, 1f, 1f); } }
        public static Color green { get { return new Color(0f, 1f, 0f); } }
        public static Color red { get { return new Color(1f, 0f, 0f); } }
        public static Color blue { get { return new Color(0f, 0f, 1f); } }
        public static Color magenta { get { return new Color(1f, 0f, 1f); } }
        public static Color yellow { get { return new Color(1f, 0.92156863f, 0.015686275f); } }

        public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
    }

    public struct Rect
    {
        public float width, height;

        /// <summary>
        /// x and y are dropped and only width and height are kept, while Unity's Rect stores all
        /// four.
        /// </summary>
        public Rect(float x, float y, float width, float height) { this.width = width; this.height = height; }
    }

    public struct Bounds
    {
        public Vector3 size;
    }
}
