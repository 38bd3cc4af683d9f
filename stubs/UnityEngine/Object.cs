// Stand-in for the Unity engine (UnityEngine): objects, components and transforms. Destroyed objects
// equal null; Destroy takes effect at the end of the frame. Only the members the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        static bool IsNull(Object o) => o is null || o.destroyed;

        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// Gives only the name in this stub, while Unity's ToString also appends the type in
        /// parentheses.
        /// </summary>
        public override string ToString() => name;

        public static void Destroy(Object obj) => Engine.Destroy(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.root.gameObject.persistent = true;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            if (type == typeof(GameObject)) return Engine.Live().ToArray();
            return Engine.Live().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned in this stub, so a component as original fails the
            // cast. Unity clones that component's whole object and returns the copy's matching
            // component.
            var copy = Engine.Clone((GameObject)original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        internal object ShallowCopy() => MemberwiseClone();
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public Rigidbody rigidbody => owner.rigidbody;
        public Collider collider => owner.collider;
        public Camera camera => owner.camera;
        public Renderer renderer => owner.renderer;
        public AudioSource audio => owner.audio;
        public Animation animation => owner.animation;
        public ParticleEmitter particleEmitter => owner.particleEmitter;
        public GUITexture guiTexture => owner.guiTexture;
        public GUIText guiText => owner.guiText;

        public override string name
        {
            get => owner.name;
            set => owner.name = value;
        }

        public string tag => owner.tag;

        public Component GetComponent(string type) => owner.GetComponent(type);
        public Component GetComponent(Type type) => owner.GetComponent(type);
        public T GetComponent<T>() where T : Component => owner.GetComponent<T>();
        public Component GetComponentInChildren(Type type) => owner.GetComponentInChildren(type);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub, so setting it calls nothing, whereas in Unity enabling or
        /// disabling calls OnEnable or OnDisable.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Console.WriteLine(message);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool active = true;
        internal bool persistent, isPrefab;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.Register(this);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Collider collider => GetComponent<Collider>();
        public Camera camera => GetComponent<Camera>();
        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Animation animation => GetComponent<Animation>();
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public GUIText guiText => GetComponent<GUIText>();

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.owner = this;
            components.Add(component);
            Engine.Added(component);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public Component GetComponentInChildren(Type type)
        {
            if (!activeInHierarchy) return null;
            return GetComponent(type) ?? transform.children.Select(c => c.gameObject.GetComponentInChildren(type)).FirstOrDefault(c => c != null);
        }

        /// <summary>The newest live, active object of that name.</summary>
        public static GameObject Find(string name) => Engine.Live().LastOrDefault(g => g.name == name);

        /// <summary>
        /// A tag that no object carries gives an empty array in this stub, while Unity throws for a
        /// tag not defined in its tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();

        public void SendMessage(string methodName, object value = null) => Engine.SendToScripts(this, methodName, value);
    }

    public enum Space
    {
        World,
        Self
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            // Keeps only world position and rotation, leaving local scale as it was, while Unity
            // also adjusts scale to keep the world scale.
            set
            {
                var worldPosition = position;
                var worldRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Transform root => parent == null ? this : parent.root;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 point)
        {
            var inParent = localRotation * Vector3.Scale(localScale, point) + localPosition;
            return parent == null ? inParent : parent.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            var inParent = parent == null ? point : parent.InverseTransformPoint(point);
            var local = Quaternion.Inverse(localRotation) * (inParent - localPosition);
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;

        public void Rotate(float x, float y, float z, Space relativeTo)
        {
            if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(x, y, z);
            else rotation = Quaternion.Euler(x, y, z) * rotation;
        }

        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z, Space.Self);

        public void LookAt(Vector3 worldPosition)
        {
            var direction = worldPosition - position;
            if (direction.magnitude > 1e-5f) rotation = Quaternion.LookRotation(direction, Vector3.up);
        }

        public void LookAt(Transform target)
        {
            if (target != null) LookAt(target.position);
        }

        /// <summary>A child by name, or a path of names separated by '/'.</summary>
        public Transform Find(string name)
        {
            var current = this;
            foreach (var part in name.Split('/'))
            {
                current = current?.children.FirstOrDefault(c => c.gameObject.name == part);
            }
            return current;
        }
    }
}
