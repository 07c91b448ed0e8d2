// Stand-in for the Unity engine (UnityEngine): Object and GameObject, the scene's objects.
// A destroyed Object compares equal to null, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static implicit operator bool(Object o) => Alive(o);

        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b)) return Alive(a) == Alive(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && !Alive(this);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Clones the object with its children and components; the clone is placed at the scene's root.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return Spawn(original, t => { });
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Spawn(original, t => { t.position = position; t.rotation = rotation; });
        }

        static T Spawn<T>(T original, Action<Transform> place) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = source.Clone();
            copy.name += "(Clone)";
            place(copy.transform);
            copy.transform.SetParent(null);
            if (original is GameObject) return (T)(Object)copy;
            return (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }

        /// <summary>Takes the object out of the scene; from then on it compares equal to null.</summary>
        public static void Destroy(GameObject obj)
        {
            // Destruction takes effect at once in this stub, and only a GameObject can be passed.
            // Unity waits until the end of the frame and also accepts components and other
            // objects.
            if (!Alive(obj)) return;
            obj.SetActive(false);
            obj.transform.Detach();
            obj.MarkDestroyed();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>The active objects of the type, in the hierarchy's order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.Hierarchy())
            {
                if (!go.activeInHierarchy) continue;
                if (go is T g) found.Add(g);
                foreach (Component c in go.components)
                    if (c is T t) found.Add(t);
            }
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        // Whether the behaviours have been told that the object is active (OnEnable) or not (OnDisable).
        internal bool live;

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>A new object at the scene's root; the one component type that the scene passes is RectTransform.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Any component type passed here only makes the transform a RectTransform and adds
            // nothing else, unlike Unity, which adds a component of each type given.
            transform = components.Length > 0 ? new RectTransform() : new Transform();
            Attach(transform);
            Engine.roots.Add(transform);
            live = true;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            Engine.components.Add(component);
            if (live && component is MonoBehaviour behaviour) Engine.Wake(behaviour);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Refresh(this);
        }

        /// <summary>Calls the method of that name on every behaviour of the object, whatever its access.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b) Engine.Send(b, methodName, value);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            foreach (GameObject go in Engine.Hierarchy())
                if (go.activeInHierarchy && go.tag == tag) return go;
            return null;
        }

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name)
        {
            // A name containing a slash is matched whole here, whereas Unity reads it as a path
            // through the hierarchy.
            foreach (GameObject go in Engine.Hierarchy())
                if (go.activeInHierarchy && go.name == name) return go;
            return null;
        }

        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name) { tag = tag, active = active, live = false };
            copy.transform.SetParent(Engine.Limbo, false);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component clone = c.Copy();
                clone.destroyed = false;
                copy.Attach(clone);
            }
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.Clone().transform.SetParent(copy.transform, false);
            return copy;
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).gameObject.MarkDestroyed();
        }
    }
}
