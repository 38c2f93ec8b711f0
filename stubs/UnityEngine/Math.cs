// Stands in for the Unity engine's maths and gizmos: Vector3, Quaternion, Matrix4x4, Color, and
// Gizmos.DrawCube, which writes the cube it would draw.
using System;

namespace UnityEngine
{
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

        public static Vector3 zero => new Vector3(0f, 0f, 0f);

        public static Vector3 up => new Vector3(0f, 1f, 0f);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    /// <summary>
    /// A rotation kept as its Euler angles in degrees, applied as Unity applies them: z, then x, then y.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            var a = rotation.eulerAngles * (float)(Math.PI / 180);
            float cx = MathF.Cos(a.x), sx = MathF.Sin(a.x), cy = MathF.Cos(a.y), sy = MathF.Sin(a.y), cz = MathF.Cos(a.z), sz = MathF.Sin(a.z);
            var p = new Vector3(point.x * cz - point.y * sz, point.x * sz + point.y * cz, point.z);
            p = new Vector3(p.x, p.y * cx - p.z * sx, p.y * sx + p.z * cx);
            return new Vector3(p.x * cy + p.z * sy, p.y, p.z * cy - p.x * sy);
        }
    }

    /// <summary>
    /// A rotation and then a translation, as a Transform's localToWorldMatrix is without scale.
    /// </summary>
    public struct Matrix4x4
    {
        readonly Vector3 translation;
        readonly Quaternion rotation;

        internal Matrix4x4(Vector3 translation, Quaternion rotation)
        {
            this.translation = translation;
            this.rotation = rotation;
        }

        public Vector3 MultiplyPoint(Vector3 point) => translation + rotation * point;
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
    }

    public static class Gizmos
    {
        public static Matrix4x4 matrix;
        public static Color color;

        public static void DrawCube(Vector3 center, Vector3 size)
        {
            Debug.Log("Gizmo cube at " + matrix.MultiplyPoint(center) + ", size " + size + ", colour " + color);
        }
    }
}
