// Stand-in for Unity (not on these machines): the components that the scripts use. They hold what the
// screen and the speakers would show; nothing is drawn or heard. Rigidbodies are moved by the frame loop.
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        // Radians a second about each world axis.
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }

        // Unit mass: the force goes straight into the velocity.
        public void AddForce(float x, float y, float z)
        {
            // Unlike Unity, whose default force mode scales the change by the time step, the whole
            // force is added at once.
            this.velocity = this.velocity + new Vector3(x, y, z);
        }

        public void AddTorque(float x, float y, float z)
        {
            this.angularVelocity = this.angularVelocity + new Vector3(x, y, z);
        }

        internal void Move(float seconds)
        {
            // No gravity is applied, unlike Unity, where a Rigidbody falls under gravity by
            // default.
            this.transform.position = this.transform.position + this.velocity * seconds;
            float speed = this.angularVelocity.magnitude;
            if (speed > 0f)
                this.transform.rotation = Quaternion.AngleAxis((float)(speed * seconds * 180.0 / Math.PI), this.angularVelocity) * this.transform.rotation;
        }
    }

    public class SphereCollider : Component
    {
        // In the object's own space: it follows the object's position and rotation.
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();

        internal override Component CopyTo(GameObject owner)
        {
            Renderer copy = (Renderer)base.CopyTo(owner);
            copy.material = new Material { color = this.material.color };
            return copy;
        }
    }

    public class GUIText : Behaviour
    {
        public string text { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset { get; set; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Stays playing until Pause, unlike Unity, where a source without loop stops when its
            // clip ends.
            this.isPlaying = true;
        }

        public void Pause()
        {
            this.isPlaying = false;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            this.isPlaying = true;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1f, 1f, 1f);
        public static Color red => new Color(1f, 0f, 0f);
        public static Color green => new Color(0f, 1f, 0f);
        public static Color blue => new Color(0f, 0f, 1f);
        public static Color yellow => new Color(1f, 0.92f, 0.016f);
        public static Color cyan => new Color(0f, 1f, 1f);
        public static Color magenta => new Color(1f, 0f, 1f);
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
