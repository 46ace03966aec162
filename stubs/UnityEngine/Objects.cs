// Stand-in for the Unity engine: objects, components and the scene that holds them. No rendering,
// sound or physics; FrameLoop plays the engine's frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>True when the reference is not null.</summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

        /// <summary>
        /// Clones the original's object with its children and components (field values copied,
        /// references to other objects kept) and places it. The clone is active even where the
        /// original, a prefab kept out of play, is not. For a Component original, returns the
        /// clone's matching component.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var component = original as Component;
            var source = component ? component.gameObject : (GameObject)original;
            var clone = source.Clone(null);
            clone.active = true;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return component ? clone.components[source.components.IndexOf(component)] : clone;
        }

        /// <summary>Removes the object at the end of this frame.</summary>
        public static void Destroy(Object obj) => Destroy(obj, 0);

        public static void Destroy(Object obj, float t) => FrameLoop.destroys.Add((obj, FrameLoop.time + t));

        internal Object Copy() => (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";

        /// <summary>Per object; Find and the tag searches see active objects only.</summary>
        public bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
            AddComponent(typeof(Transform));
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
        public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (var child in transform.children)
                child.gameObject.SetActiveRecursively(state);
        }

        public static GameObject Find(string name) => scene.Find(o => o.active && o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => scene.Find(o => o.active && o.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.FindAll(o => o.active && o.tag == tag).ToArray();

        /// <summary>Calls the named method on each script of this object, as the engine delivers contacts.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var script in components.ToArray())
                if (script is MonoBehaviour)
                    FrameLoop.Call(script, methodName, value);
        }

        internal GameObject Clone(Transform parent)
        {
            var clone = new GameObject(name) { tag = tag, active = active };
            clone.transform.parent = parent;
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localRotation = transform.localRotation;
            clone.transform.localScale = transform.localScale;
            foreach (var component in components.GetRange(1, components.Count - 1))
            {
                var copy = (Component)component.Copy();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            foreach (var child in transform.children)
                child.gameObject.Clone(clone.transform);
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
        public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
        public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
        public GUIText guiText => (GUIText)GetComponent(typeof(GUIText));
        public GUITexture guiTexture => (GUITexture)GetComponent(typeof(GUITexture));

        /// <summary>The object's first component of that type, or null.</summary>
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>The engine calls a script's methods by name; it declares none of them.</summary>
    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>World position and rotation follow the parent chain.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>For the host that builds a hierarchy; the local values are kept.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get => parent ? parent.TransformPoint(localPosition) : localPosition;
            set => localPosition = parent ? parent.InverseTransformPoint(value) : value;
        }

        public Quaternion rotation
        {
            get => parent ? parent.rotation * localRotation : localRotation;
            set => localRotation = parent ? parent.rotation.Inverse() * value.Normalized() : value.Normalized();
        }

        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            set => rotation = Quaternion.LookRotation(value);
        }

        public Vector3 up => rotation * Vector3.up;

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        /// <summary>A direct child by name, or null.</summary>
        public Transform Find(string name) => children.Find(child => child.gameObject.name == name);

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(float x, float y, float z) => position += TransformDirection(new Vector3(x, y, z));

        /// <summary>Turns about the object's own axes, in degrees.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

        public void Rotate(Vector3 eulerAngles) => Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z);

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        internal Vector3 TransformPoint(Vector3 point)
        {
            var local = localPosition + localRotation * Vector3.Scale(point, localScale);
            return parent ? parent.TransformPoint(local) : local;
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            var local = localRotation.Inverse() * ((parent ? parent.InverseTransformPoint(point) : point) - localPosition);
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }
    }
}
