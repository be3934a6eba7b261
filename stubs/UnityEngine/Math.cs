// Stands in for the Unity engine (UnityEngine): vectors, rectangles, colours and matrices, with only
// the members that the game's scripts call. Not Unity's code.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity { get { return new Quaternion { w = 1f }; } }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Matrix4x4
    {
        /// <summary>
        /// A default-constructed matrix has no array here, so multiplying by it throws, where
        /// Unity's default Matrix4x4 is all zeros.
        /// </summary>
        float[,] m;

        /// <summary>
        /// This is internal here, where Unity's Matrix4x4.identity is public.
        /// </summary>
        internal static Matrix4x4 identity { get { return TRS(new Vector3(), Quaternion.identity, new Vector3(1f, 1f, 1f)); } }

        /// <summary>Scales by s, then rotates by q, then moves by t.</summary>
        public static Matrix4x4 TRS(Vector3 t, Quaternion q, Vector3 s)
        {
            float x = q.x, y = q.y, z = q.z, w = q.w;
            return new Matrix4x4 { m = new float[,] {
                { (1 - 2 * (y * y + z * z)) * s.x, 2 * (x * y - z * w) * s.y, 2 * (x * z + y * w) * s.z, t.x },
                { 2 * (x * y + z * w) * s.x, (1 - 2 * (x * x + z * z)) * s.y, 2 * (y * z - x * w) * s.z, t.y },
                { 2 * (x * z - y * w) * s.x, 2 * (y * z + x * w) * s.y, (1 - 2 * (x * x + y * y)) * s.z, t.z } } };
        }

        /// <summary>Transforms v as a point.</summary>
        public static Vector3 operator *(Matrix4x4 a, Vector3 v)
        {
            float[] r = new float[3];
            for (int i = 0; i < 3; i++)
                r[i] = a.m[i, 0] * v.x + a.m[i, 1] * v.y + a.m[i, 2] * v.z + a.m[i, 3];
            return new Vector3(r[0], r[1], r[2]);
        }
    }
}
