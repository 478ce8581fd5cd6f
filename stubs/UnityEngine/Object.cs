// Stand-in for the Unity engine (not the engine itself): objects, components and the hierarchy,
// with only the members that src/ and the example call. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;

        public string name
        {
            get { return _name; }
            set { string old = _name; _name = value; Renamed(old); }
        }

        internal virtual void Renamed(string old) { }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, null, map);
            foreach (Object o in map.Values)
            {
                if (o is Component c) Remap(c, map);
            }
            copy.name = source.name + "(Clone)";
            copy.transform.rotation = rotation;
            copy.transform.position = position;
            Host.MakeLive(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false);
            copy.tag = source.tag;
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            copy.transform.Copy(source.transform, parent);
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component cc = c.Copy();
                cc.gameObject = copy;
                cc.awoken = cc.started = cc.destroyed = false;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
            {
                Clone(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        // Fields that pointed inside the original now point at the copy's own objects.
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.FieldType.IsValueType && f.GetValue(c) is Object o && map.TryGetValue(o, out Object to)) f.SetValue(c, to);
                }
            }
        }

        public static void Destroy(Object obj)
        {
            if (obj != null) Host.destroys.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component).gameObject;
            go.transform.root.gameObject.keep = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool live, keep, destroyed;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        /// <summary>A scene object, live at once, as the engine makes it.</summary>
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool live)
        {
            transform = new Transform { gameObject = this };
            components.Add(transform);
            this.name = name;
            if (live) Host.MakeLive(this);
        }

        public GameObject gameObject => this;

        public bool active { get { return activeSelf; } set { SetActive(value); } }

        public void SetActive(bool value) { activeSelf = value; }

        internal bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    if (!t.gameObject.activeSelf) return false;
                }
                return true;
            }
        }

        internal override void Renamed(string old)
        {
            if (live) { Host.Unindex(this, old); Host.Index(this); }
        }

        public static GameObject Find(string name)
        {
            if (name != null && Host.byName.TryGetValue(name, out List<GameObject> found))
            {
                foreach (GameObject go in found)
                {
                    if (go.activeInHierarchy) return go;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (live) Host.Wake(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t) return t;
            }
            return default(T);
        }

        /// <summary>Calls the named method on every component that has it, private ones too.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
            {
                Host.Call(c, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        internal bool awoken, started, destroyed;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        internal Component Copy() => (Component)MemberwiseClone();

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public enum Space { World }

    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 _position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        /// <summary>World position; children move along with it.</summary>
        public Vector3 position
        {
            get { return _position; }
            set
            {
                Vector3 delta = value - _position;
                _position = value;
                foreach (Transform child in children) child.position = child.position + delta;
            }
        }

        public Transform parent { get { return _parent; } set { SetParent(value); } }

        public Transform root => _parent == null ? this : _parent.root;

        public Vector3 forward => rotation * Vector3.forward;

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p)
        {
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = position + translation;
        }

        internal void Copy(Transform source, Transform p)
        {
            _position = source._position;
            localScale = source.localScale;
            rotation = source.rotation;
            SetParent(p);
        }
    }
}
