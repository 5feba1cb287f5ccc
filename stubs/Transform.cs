// Stand-in for Unity (not on these machines): positions and rotations, in the world and under a parent.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Stores position and rotation relative to the parent and builds world values by composing
    /// each parent's rotation and position up the chain. The world setters convert back through the
    /// inverse of the parent's rotation.
    /// </summary>
    public class Transform : Component
    {
        private Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get { return this.parentTransform; }
            set
            {
                Vector3 worldPosition = this.position;
                Quaternion worldRotation = this.rotation;
                this.parentTransform = value;
                this.position = worldPosition;
                this.rotation = worldRotation;
            }
        }

        public Vector3 position
        {
            // World position here uses only the parent's position and rotation. Unity also applies
            // the parent's scale, which this stub does not have.
            get { return this.parentTransform == null ? this.localPosition : this.parentTransform.position + this.parentTransform.rotation * this.localPosition; }
            set { this.localPosition = this.parentTransform == null ? value : Quaternion.Inverse(this.parentTransform.rotation) * (value - this.parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return this.parentTransform == null ? this.localRotation : this.parentTransform.rotation * this.localRotation; }
            set { this.localRotation = this.parentTransform == null ? value : Quaternion.Inverse(this.parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return this.rotation.eulerAngles; }
            set { this.rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return this.localRotation.eulerAngles; }
            set { this.localRotation = Quaternion.Euler(value); }
        }

        public Vector3 right => this.rotation * new Vector3(1f, 0f, 0f);
        public Vector3 forward => this.rotation * Vector3.forward;

        // Turns about its own axes, by degrees.
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            this.localRotation = this.localRotation * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle));
        }

        // Turns about a world axis through a point, by degrees.
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            this.position = point + turn * (this.position - point);
            this.rotation = turn * this.rotation;
        }

        // Moves along its own axes.
        public void Translate(float x, float y, float z)
        {
            this.position = this.position + this.rotation * new Vector3(x, y, z);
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

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 forward => new Vector3(0f, 0f, 1f);
        public float magnitude => (float)Math.Sqrt(Vector3.Dot(this, this));

        public static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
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

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        // Degrees about z, then x, then y, as Unity orders them; each in [0, 360).
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 right = this * new Vector3(1f, 0f, 0f);
                Vector3 up = this * new Vector3(0f, 1f, 0f);
                Vector3 forward = this * Vector3.forward;
                return new Vector3(Quaternion.Degrees(Math.Asin(Math.Clamp(-forward.y, -1f, 1f))), Quaternion.Degrees(Math.Atan2(forward.x, forward.z)), Quaternion.Degrees(Math.Atan2(right.y, up.y)));
            }
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Quaternion.AngleAxis(euler.y, new Vector3(0f, 1f, 0f)) * Quaternion.AngleAxis(euler.x, new Vector3(1f, 0f, 0f)) * Quaternion.AngleAxis(euler.z, Vector3.forward);
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double half = angle * Math.PI / 360.0;
            float scale = (float)Math.Sin(half) / axis.magnitude;
            return new Quaternion(axis.x * scale, axis.y * scale, axis.z * scale, (float)Math.Cos(half));
        }

        public static Quaternion Inverse(Quaternion q)
        {
            return new Quaternion(-q.x, -q.y, -q.z, q.w);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x, a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0f) * Quaternion.Inverse(q);
            return new Vector3(turned.x, turned.y, turned.z);
        }

        private static float Degrees(double radians)
        {
            float degrees = (float)(radians * 180.0 / Math.PI);
            return (degrees % 360f + 360f) % 360f;
        }
    }
}
