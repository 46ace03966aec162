// Stand-in for the Unity engine: the components and assets that the scripts use. Plain holders: no
// rendering, sound or physics simulation beyond what each member says.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The camera on the active object tagged MainCamera.</summary>
        public static Camera main => (Camera)GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent(typeof(Camera));
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public enum AudioRolloffMode
    {
        Logarithmic
    }

    /// <summary>Plays nothing; isPlaying tells whether it was last told to play or to stop.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public AudioRolloffMode rolloffMode;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip oneShot) => isPlaying = true;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class GUIText : Behaviour
    {
        public string text = string.Empty;
        public Vector2 pixelOffset;
        public int fontSize;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public class Collider : Component
    {
    }

    /// <summary>A contact, as the host delivers it with SendMessage("OnCollisionEnter", ...).</summary>
    public class Collision
    {
        public GameObject gameObject;
        public Rigidbody rigidbody;
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts;
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    /// <summary>Forces change velocity by force / mass over the step; nothing moves the body.</summary>
    public class Rigidbody : Component
    {
        public Vector3 centerOfMass;
        public Vector3 velocity;
        public float mass = 1;

        public void AddForce(Vector3 force) => velocity += force * (Time.deltaTime / mass);

        public void AddRelativeForce(Vector3 force) => AddForce(transform.TransformDirection(force));

        public void AddForceAtPosition(Vector3 force, Vector3 position) => AddForce(force);
    }

    public struct WheelHit
    {
        public Vector3 point;
    }

    /// <summary>The ground is flat at y = 0.</summary>
    public class WheelCollider : Collider
    {
        public float motorTorque;
        public float brakeTorque;
        public float steerAngle;
        public float radius = 0.5f;
        public float suspensionDistance = 0.3f;

        /// <summary>True, with the point straight below, while the wheel is within reach of the ground.</summary>
        public bool GetGroundHit(out WheelHit hit)
        {
            var wheel = transform.position;
            hit = new WheelHit { point = new Vector3(wheel.x, 0, wheel.z) };
            return wheel.y <= radius + suspensionDistance;
        }
    }

    /// <summary>Moves over flat ground at y = 0 and never below it.</summary>
    public class CharacterController : Collider
    {
        public Vector3 velocity { get; private set; }
        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion)
        {
            var from = transform.position;
            var to = from + motion;
            isGrounded = to.y <= 0;
            if (isGrounded)
                to.y = 0;
            transform.position = to;
            velocity = (to - from) * (1 / Time.deltaTime);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
