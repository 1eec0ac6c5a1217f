// Stand-in for the Unity engine's scene objects (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): the lifecycle as Unity runs it, messages by name, deferred destroys.
// Host (Host.cs) plays the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        public static void Destroy(Object obj) => Destroy(obj, 0);

        public static void Destroy(Object obj, float t) => Host.destroys.Add(new Host.Timed { target = obj, due = Time.time + t });

        public static void DontDestroyOnLoad(Object obj) => ((obj as GameObject) ?? ((Component)obj).gameObject).kept = true;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject original works here, as a component original makes this cast give
            // null and the call throw, unlike Unity, which also clones a component together with
            // its object.
            GameObject copy = (original as GameObject).Copy();
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            scene.Add(this);
        }

        public static GameObject Find(string name) => scene.Find(g => g.activeInHierarchy && g.name == name);

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            List<GameObject> tree = Tree();
            List<bool> before = tree.ConvertAll(g => g.activeInHierarchy);
            active = value;
            for (int i = 0; i < tree.Count; i++)
            {
                if (tree[i].activeInHierarchy == before[i]) continue;
                foreach (Component c in tree[i].components.ToArray())
                {
                    if (value) c.Wake();
                    else if (c.awake && c.on) c.Call("OnDisable");
                }
                if (!value) Host.routines.RemoveAll(r => ((Component)r.target).gameObject == tree[i]);
            }
        }

        internal List<GameObject> Tree()
        {
            List<GameObject> tree = new List<GameObject> { this };
            foreach (Transform child in transform.children) tree.AddRange(child.gameObject.Tree());
            return tree;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Exists(c => required.type.IsInstanceOfType(c))) AddComponent(required.type);
            return Attach((Component)Activator.CreateInstance(type));
        }

        Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) c.Wake();
            return c;
        }

        // Calls the method of that name, public or private, on each component.
        public void SendMessage(string method) => SendMessage(method, null);

        public void SendMessage(string method, object value)
        {
            // A message that no component takes is silently dropped here, unlike Unity's default
            // SendMessage, which logs an error when it finds no receiver.
            foreach (Component c in components.ToArray()) c.Call(method, value);
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag, active = active };
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components)
            {
                // MemberwiseClone copies fields shallowly, so array and list fields are shared
                // with the original and references to objects in the copied tree still point at
                // the original ones, unlike Unity, which gives the clone its own serialized arrays
                // and remaps such references.
                Component k = c.Clone();
                k.awake = k.started = false;
                copy.Attach(k);
            }
            foreach (Transform child in transform.children)
            {
                Transform t = child.gameObject.Copy().transform;
                t.parent = copy.transform;
                t.localPosition = child.localPosition;
            }
            return copy;
        }

        internal void Kill()
        {
            if (destroyed) return;
            // Components get OnDisable here but never OnDestroy, while Unity also calls OnDestroy
            // on each destroyed script.
            SetActive(false);
            foreach (GameObject g in Tree())
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
                scene.Remove(g);
            }
            transform.parent?.children.Remove(transform);
        }
    }

    public class Component : Object
    {
        internal bool awake, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal virtual bool on => true;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public void SendMessage(string method) => gameObject.SendMessage(method);

        internal Component Clone() => (Component)MemberwiseClone();

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Call("Awake");
            }
            if (on) Call("OnEnable");
        }

        // A method without a parameter is called without the value.
        internal object Call(string method, object value = null)
        {
            MethodInfo m = null;
            for (Type t = GetType(); m == null && t != null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == method);
            return m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        internal override bool on => isEnabled;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (awake && gameObject.activeInHierarchy) Call(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        public void Invoke(string method, float time) => Host.invokes.Add(new Host.Timed { target = this, method = method, due = Time.time + time });

        public void StartCoroutine(string method) => StartCoroutine((IEnumerator)Call(method));

        // Runs to the first yield at once; Host resumes it.
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Timed r = new Host.Timed { target = this, routine = routine };
            Host.routines.Add(r);
            Host.Step(r);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation = Quaternion.identity;

        // Setting the parent keeps the world position.
        public Transform parent { get => parentTransform; set => SetParent(value); }

        public void SetParent(Transform p)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            position = world;
        }

        public Vector3 position
        {
            // The world position is the parent's position plus the local one, ignoring the
            // parent's rotation and scale, unlike Unity, which applies both.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Quaternion rotation => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }
}
