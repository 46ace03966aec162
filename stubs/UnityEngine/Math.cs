// Stand-in for the Unity engine: the vector, rotation and number types that the scripts compute with.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        internal static Vector3 forward => new Vector3(0, 0, 1);

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        /// <summary>A zero vector stays zero.</summary>
        public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;

        public void Normalize() => this = normalized;

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        internal static Vector3 Cross(Vector3 a, Vector3 b) =>
            new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        internal static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>Turns forward (z) to the direction with no roll; a zero direction gives identity.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            var f = forward.normalized;
            if (f.magnitude == 0)
                return identity;
            return Euler(-MathF.Asin(Math.Clamp(f.y, -1, 1)) * Mathf.Rad2Deg, MathF.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0);
        }

        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            var from = fromDirection.normalized;
            var to = toDirection.normalized;
            var dot = Vector3.Dot(from, to);
            if (dot < -0.99999f)
            {
                // Opposite directions: half a turn about any axis square to them.
                var axis = Vector3.Cross(from, Math.Abs(from.x) < 0.9f ? new Vector3(1, 0, 0) : Vector3.up).normalized;
                return new Quaternion(axis.x, axis.y, axis.z, 0);
            }
            var cross = Vector3.Cross(from, to);
            return new Quaternion(cross.x, cross.y, cross.z, 1 + dot).Normalized();
        }

        /// <summary>Degrees, applied about z, then x, then y.</summary>
        internal static Quaternion Euler(float ex, float ey, float ez)
        {
            Quaternion Axis(float degrees, Vector3 a)
            {
                var half = degrees * Mathf.Deg2Rad / 2;
                var s = MathF.Sin(half);
                return new Quaternion(a.x * s, a.y * s, a.z * s, MathF.Cos(half));
            }
            return Axis(ey, Vector3.up) * Axis(ex, new Vector3(1, 0, 0)) * Axis(ez, Vector3.forward);
        }

        internal Vector3 eulerAngles
        {
            get
            {
                float Degrees(float radians) => (radians * Mathf.Rad2Deg + 360) % 360;
                var ex = MathF.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1));
                var ey = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                var ez = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }

        internal Quaternion Normalized()
        {
            var m = MathF.Sqrt(x * x + y * y + z * z + w * w);
            return m > 1e-6f ? new Quaternion(x / m, y / m, z / m, w / m) : identity;
        }

        internal Quaternion Inverse() => new Quaternion(-x, -y, -z, w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            var t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
    }

    public static class Mathf
    {
        internal const float Deg2Rad = MathF.PI / 180;
        internal const float Rad2Deg = 180 / MathF.PI;

        public static float Abs(float f) => Math.Abs(f);

        public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max) => source.Next(min, max);

        /// <summary>
        /// Unlike Unity, whose float Range can return max, this stub never does, since NextDouble
        /// stays below 1.
        /// </summary>
        public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
    }
}
