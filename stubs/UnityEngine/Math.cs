// Stand-in for Unity's math types: Vector2, Vector3, Quaternion, Color, Mathf, Random.
namespace UnityEngine
{
    /// <summary>
    /// Vector2 here has no fields or members, unlike Unity's, which has x and y.
    /// </summary>
    public struct Vector2
    {
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    // Rotations are not modelled.
    public struct Quaternion
    {
        /// <summary>
        /// Quaternion here has no fields, so identity is just the default struct, whereas Unity's
        /// identity is (0, 0, 0, 1).
        /// </summary>
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b) : this(r, g, b, 1f) { }

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) { return value < min ? min : (value > max ? max : value); }
    }

    // Seeded, so runs repeat; StandIn.Reset reseeds it.
    public static class Random
    {
        internal static System.Random s_Random = new System.Random(0);

        // max is exclusive, as Unity's int form.
        public static int Range(int min, int max) { return min >= max ? min : s_Random.Next(min, max); }
    }
}
