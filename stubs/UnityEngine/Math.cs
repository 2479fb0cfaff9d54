// Stand-in for the Unity engine (not Unity's code): vectors, rotations, colours, rectangles,
// Mathf, Random and Time, as far as the scripts use them.
using System;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 one => new Vector2(1, 1);
        public static Vector2 right => new Vector2(1, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator *(float d, Vector2 a) => a * d;
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static bool operator ==(Vector2 a, Vector2 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public override bool Equals(object o) => o is Vector2 v && this == v;
        public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode();
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:F1}, {y:F1})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return a + (b - a) * t;
        }
        /// <summary>Spherical interpolation of the two vectors as directions, their lengths interpolated.</summary>
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            float la = a.magnitude, lb = b.magnitude;
            if (la < 1e-6f || lb < 1e-6f) return Lerp(a, b, t);
            Vector3 na = a / la, nb = b / lb;
            float dot = Mathf.Clamp(na.x * nb.x + na.y * nb.y + na.z * nb.z, -1f, 1f);
            float ang = (float)Math.Acos(dot);
            if (ang < 1e-5f) return Lerp(a, b, t);
            float s = (float)Math.Sin(ang);
            Vector3 dir = na * (float)(Math.Sin((1 - t) * ang) / s) + nb * (float)(Math.Sin(t * ang) / s);
            return dir * (la + (lb - la) * t);
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && this == v;
        public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    /// <summary>A rotation kept as its Euler angles (degrees), applied in Unity's order: z, x, then y.</summary>
    public struct Quaternion
    {
        Vector3 euler;
        public static Quaternion Euler(Vector3 e) => new Quaternion { euler = e };
        public Vector3 eulerAngles => euler;

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            double r = Math.PI / 180;
            double cz = Math.Cos(q.euler.z * r), sz = Math.Sin(q.euler.z * r);
            double x = v.x * cz - v.y * sz, y = v.x * sz + v.y * cz, z = v.z;
            double cx = Math.Cos(q.euler.x * r), sx = Math.Sin(q.euler.x * r);
            double y2 = y * cx - z * sx, z2 = y * sx + z * cx;
            double cy = Math.Cos(q.euler.y * r), sy = Math.Sin(q.euler.y * r);
            double x3 = x * cy + z2 * sy, z3 = -x * sy + z2 * cy;
            return new Vector3((float)x3, (float)y2, (float)z3);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
        public static Color cyan => new Color(0, 1, 1);
        public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
        public static bool operator !=(Color x, Color y) => !(x == y);
        public override bool Equals(object o) => o is Color c && this == c;
        public override int GetHashCode() => r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode();
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
        public static float Ceil(float f) => (float)Math.Ceiling(f);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static float Abs(float f) => Math.Abs(f);
        public static int Abs(int f) => Math.Abs(f);
        public static float Max(float a, float b) => Math.Max(a, b);
        public static int Max(int a, int b) => Math.Max(a, b);
        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static float Clamp01(float v) => Clamp(v, 0, 1);

        /// <summary>Moves current toward target as a critically damped spring that takes about smoothTime.</summary>
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            // Exact solution of x'' = -2w x' - w^2 x (critical damping) over one frame, w = 2 / smoothTime.
            double w = 2.0 / Math.Max(0.0001f, smoothTime), t = Time.deltaTime, c = current - target;
            // Unity approximates the exponential, caps speed at maxSpeed and never lets the result
            // pass the target; this stub solves the spring exactly with no cap or clamp, so a
            // large velocity can carry it past: current 1, target 0, velocity -10, smoothTime 1 (w
            // 2) and a 0.5 s frame give k -8 and (1 - 4) e^-1, about -1.1.
            double k = currentVelocity + w * c, e = Math.Exp(-w * t);
            currentVelocity = (float)((currentVelocity - w * k * t) * e);
            return (float)(target + (c + k * t) * e);
        }
    }

    public static class Random
    {
        internal static System.Random gerador = new System.Random();
        /// <summary>
        /// The same seed gives a different sequence from Unity's, since System.Random is used.
        /// </summary>
        public static void InitState(int seed) => gerador = new System.Random(seed);
        /// <summary>max excluded.</summary>
        public static int Range(int min, int max) => max <= min ? min : gerador.Next(min, max);
        /// <summary>max included.</summary>
        public static float Range(float min, float max) => min + (float)gerador.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime => Player.Passo;
        public static float time => Player.tempo;
    }
}
