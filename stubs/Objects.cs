// Stand-in for the Unity engine (namespace UnityEngine): the scene's objects, components and
// behaviours, only as far as the game calls them. Engine.cs runs them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; } = "";

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        // As in the engine, a destroyed object equals null and is false.
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);
        public static void DestroyObject(Object obj, float t = 0f) => Engine.Destroy(obj, t);

        // Levels are only recorded, never unloaded, so every object outlives a load already.
        public static void DontDestroyOnLoad(Object target) { }

        /// <summary>
        /// Only a GameObject can be copied here, so a component fails the cast; Unity copies the
        /// component's object and returns the new component.
        /// </summary>
        public static Object Instantiate(Object original) => Engine.Copy((GameObject)original);
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool isAsset;
        internal bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name = "GameObject") : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (!asset) Engine.objects.Add(this);
        }

        /// <summary>
        /// A name with slashes is matched as it stands here; Unity reads it as a path through
        /// parents.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy && !isAsset) Engine.Awake(b);
            return c;
        }

        internal Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        // Itself and below, active objects only.
        public T[] GetComponentsInChildren<T>() where T : Component => !activeInHierarchy ? new T[0] :
            components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();

        // Every behaviour with a method of that name gets it, whatever its access, through the
        // overload that fits the argument; an inactive object gets no message, as in the engine.
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                received |= Engine.Call(b, methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public Renderer renderer => GetComponent<Renderer>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub: changing it runs no OnEnable or OnDisable, which Unity calls
        /// when enabled changes on an active object.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(string methodName) => Engine.StartCoroutine(this, methodName);
        public void StopCoroutine(string methodName) => Engine.StopCoroutine(this, methodName);
        public void Invoke(string methodName, float time) => Engine.After(time, this, () => Engine.Call(this, methodName, null));
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localEulerAngles;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        // Local values are kept as they are when the parent changes.
        public Transform parent
        {
            get => parentTransform;
            // Unity's parent setter instead keeps the world position, rotation and scale by
            // changing the local values.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 eulerAngles
        {
            // Angles are summed here; Unity composes the rotations, which agrees only for turns
            // about one shared axis.
            get => parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles;
            set => localEulerAngles = parent == null ? value : value - parent.eulerAngles;
        }

        public Matrix4x4 localToWorldMatrix =>
            (parent == null ? Matrix4x4.identity : parent.localToWorldMatrix) * Matrix4x4.TRS(localPosition, localEulerAngles, localScale);

        // Set through the offset, exact while the parents neither turn nor scale.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.localToWorldMatrix.MultiplyPoint(localPosition);
            set => localPosition += value - position;
        }
    }
}
