// Stand-in for the engine: the built-in components the scripts use. None of them simulates,
// renders or plays anything; each keeps the state scripts set so a host or a test can read it.
using System;

namespace UnityEngine
{
    public enum DepthTextureMode
    {
        None = 0,
        Depth = 1,
        DepthNormals = 2
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2
    }

    public class Camera : Behaviour
    {
        public DepthTextureMode depthTextureMode;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Color backgroundColor;
    }

    public enum ForceMode
    {
        Impulse = 1,
        Acceleration = 5
    }

    /// <summary>
    /// No physics: a force only changes velocity, over one 0.02 s physics step for an
    /// acceleration, at once for an impulse on a body of mass 1.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity += mode == ForceMode.Acceleration ? force * 0.02f : force;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class SphereCollider : Collider
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;

        public ContactPoint(Vector3 point, Vector3 normal) { this.point = point; this.normal = normal; }
    }

    /// <summary>
    /// What a host hands to OnCollisionEnter/Stay/Exit: the other collider, the relative velocity
    /// and the contact points.
    /// </summary>
    public class Collision
    {
        public Collider collider { get; }
        public Vector3 relativeVelocity { get; }
        public ContactPoint[] contacts { get; }

        public Collision(Collider other, Vector3 relativeVelocity, params ContactPoint[] contacts)
        {
            collider = other;
            this.relativeVelocity = relativeVelocity;
            this.contacts = contacts;
        }

        public Component other => collider;
        public GameObject gameObject => collider.gameObject;
    }

    public class HingeJoint : Component
    {
        public bool useMotor;
    }

    /// <summary>
    /// Remembers the last state played and how many times Play was called.
    /// </summary>
    public class Animator : Behaviour
    {
        public float speed = 1f;
        public string lastPlayed;
        public int playCount;

        public void Play(string stateName)
        {
            lastPlayed = stateName;
            playCount++;
        }

        public void Play(int stateNameHash) => Play(stateNameHash.ToString());
    }

    /// <summary>
    /// Counts the particles emitted.
    /// </summary>
    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public int emitted;

        public void Emit(int count) => emitted += count;
    }

    public class Material : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];

        public int positionCount
        {
            get { return positions.Length; }
            set { Array.Resize(ref positions, value); }
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Canvas : Behaviour
    {
    }

    /// <summary>
    /// Counts the times it was played.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public int playCount;

        public void Play() => playCount++;
    }

    public class ScriptableObject : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }
}
