// A plain stand-in for the Unity engine, not the engine: its vector, rotation, colour, curve and
// random types, with only the members the project calls and Unity's arithmetic for them.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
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

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Lerp(0, 1, t);
            return a + (b - a) * t;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Vector4
    {
        public float x;
        public float y;
        public float z;
        public float w;
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0, 0, 0, 1); }
        }

        /// <summary>
        /// Turns by z degrees around the z axis, then x around the x axis, then y around the y axis.
        /// </summary>
        public static Quaternion Euler(Vector3 euler)
        {
            double h = Math.PI / 360;
            Quaternion qx = new Quaternion((float)Math.Sin(euler.x * h), 0, 0, (float)Math.Cos(euler.x * h));
            Quaternion qy = new Quaternion(0, (float)Math.Sin(euler.y * h), 0, (float)Math.Cos(euler.y * h));
            Quaternion qz = new Quaternion(0, 0, (float)Math.Sin(euler.z * h), (float)Math.Cos(euler.z * h));
            return qy * qx * qz;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Cross(u, v) * 2;
            return v + t * q.w + Cross(u, t);
        }

        private static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }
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

        public static Color white
        {
            get { return new Color(1, 1, 1, 1); }
        }
    }

    public struct LayerMask
    {
        // Unity's built-in layers; a project's own are named in the editor.
        private static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public int value;

        public static int NameToLayer(string layerName)
        {
            // Layers from 8 up are never found here, while Unity also finds the user layers named
            // in the project's settings.
            return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName);
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            t = t < 0 ? 0 : (t > 1 ? 1 : t);
            return a + (b - a) * t;
        }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0, so every run and every Engine.Reset gives the same sequence; Unity seeds
        /// its generator differently at each start.
        /// </summary>
        internal static System.Random random = new System.Random(0);

        public static float value
        {
            // NextDouble never returns 1, so this stays below 1, while Unity's Random.value can be
            // exactly 1.
            get { return (float)random.NextDouble(); }
        }

        public static float Range(float min, float max)
        {
            // For the same reason max itself never comes back, though Unity's float Range includes
            // it.
            return min + (max - min) * value;
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                double z = 2 * random.NextDouble() - 1;
                double angle = 2 * Math.PI * random.NextDouble();
                double r = Math.Sqrt(1 - z * z);
                return new Vector3((float)(r * Math.Cos(angle)), (float)(r * Math.Sin(angle)), (float)z);
            }
        }
    }

    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float tangent = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0));
        }

        /// <summary>
        /// Hermite interpolation between the keys around time; outside them, the nearest key.
        /// </summary>
        public float Evaluate(float time)
        {
            if (keys.Length == 0)
            {
                return 0;
            }
            for (int i = 1; i < keys.Length; i++)
            {
                Keyframe a = keys[i - 1];
                Keyframe b = keys[i];
                if (time >= a.time && time <= b.time)
                {
                    float d = b.time - a.time;
                    float t = (time - a.time) / d;
                    float t2 = t * t;
                    float t3 = t2 * t;
                    return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * d * a.outTangent + (3 * t2 - 2 * t3) * b.value + (t3 - t2) * d * b.inTangent;
                }
            }
            return time < keys[0].time ? keys[0].value : keys[keys.Length - 1].value;
        }
    }
}
