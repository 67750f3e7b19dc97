// Stand-in for the game engine (UnityEngine): engine objects, game objects, components and transforms.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>`!obj` is true for a missing object, as in the engine.</summary>
        public static implicit operator bool(Object o) { return o != null; }

        public override string ToString() { return name; }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            Attach(new Transform());
            EngineLoop.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get; private set; }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        /// <summary>
        /// Scripts that come into the hierarchy's activity wake (Awake, OnEnable); those that leave it
        /// get OnDisable and lose their coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == activeSelf)
            {
                return;
            }
            var scripts = GetComponentsInChildren<MonoBehaviour>(true);
            var before = scripts.ConvertAll(s => s.gameObject.activeInHierarchy);
            activeSelf = value;
            for (int i = 0; i < scripts.Count; i++)
            {
                if (scripts[i].gameObject.activeInHierarchy != before[i])
                {
                    EngineLoop.SetAwake(scripts[i], !before[i]);
                }
            }
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        /// <summary>This object's components of type T and its children's, active ones only.</summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return GetComponentsInChildren<T>(false).ToArray();
        }

        List<T> GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            var found = new List<T>();
            if (!includeInactive && !activeInHierarchy)
            {
                return found;
            }
            foreach (Component c in components)
            {
                if (c is T)
                {
                    found.Add((T)c);
                }
            }
            foreach (Transform child in transform.children)
            {
                found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            }
            return found;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            EngineLoop.Register(component);
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        /// <summary>Calls the named method, private ones included, on every script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour)
                {
                    ((MonoBehaviour)c).Call(methodName, value);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
    }

    /// <summary>
    /// Position through the parent by offset only: the scene's parents are neither turned nor
    /// scaled.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                // localPosition is kept here, whereas Unity keeps the world position and changes
                // localPosition.
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>Moves in world space, the only space the scripts move in.</summary>
        public void Translate(Vector3 translation, Space relativeTo)
        {
            // relativeTo is ignored here; in Unity, Space.Self moves along the object's own axes.
            position += translation;
        }
    }
}
