// A plain stand-in for the Unity engine, not the engine: objects, components and the scene they
// live in, with only the members the project and its host (example, tests) call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public Object()
        {
            Engine.loaded.Add(this);
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.destroyed;
            bool yNull = (object)y == null || y.destroyed;
            return xNull || yNull ? xNull && yNull : (object)x == (object)y;
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static Object Instantiate(Object original)
        {
            GameObject go = original as GameObject;
            if (go == null)
            {
                Object copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                Engine.loaded.Add(copy);
                return copy;
            }
            List<Component> made = new List<Component>();
            GameObject clone = Clone(go, null, made);
            clone.name = go.name + "(Clone)";
            foreach (Component component in made)
            {
                if (component.gameObject.activeInHierarchy)
                {
                    component.CallAwake();
                }
            }
            return clone;
        }

        private static GameObject Clone(GameObject original, Transform parent, List<Component> made)
        {
            GameObject copy = new GameObject(original.name);
            copy.layer = original.layer;
            copy.activeSelf = original.activeSelf;
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.parent = parent;
            foreach (Component component in original.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                // A shallow copy: fields that point into the original hierarchy still point at the
                // originals, whereas Unity redirects them to the matching clones.
                Component c = (Component)component.MemberwiseClone();
                c.gameObject = copy;
                c.awoken = false;
                Engine.loaded.Add(c);
                copy.components.Add(c);
                made.Add(c);
            }
            foreach (Transform child in original.transform.children)
            {
                Clone(child.gameObject, copy.transform, made);
            }
            return copy;
        }

        /// <summary>
        /// Takes effect at once and calls no OnDestroy, while Unity destroys at the end of the
        /// frame and sends OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.children.ToArray())
                {
                    Destroy(child.gameObject);
                }
                foreach (Component component in go.components)
                {
                    component.destroyed = true;
                }
                go.transform.parent = null;
                Engine.objects.Remove(go);
            }
            Component c = obj as Component;
            if (c != null)
            {
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
            Engine.loaded.Remove(obj);
        }

        /// <summary>
        /// The objects of the type that are loaded: in the scene, in Resources or made by the code.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            // Assets and inactive objects are included, unlike Unity's FindObjectsOfType, which
            // returns neither.
            return Engine.loaded.FindAll(delegate(Object obj) { return type.IsInstanceOfType(obj); }).ToArray();
        }

        /// <summary>
        /// A Component argument throws InvalidCastException here, while Unity accepts it and keeps
        /// its GameObject; Unity's root-only rule is not checked either.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).dontDestroyOnLoad = true;
        }
    }

    public class GameObject : Object
    {
        public int layer;
        public bool activeSelf = true;
        internal bool dontDestroyOnLoad;
        internal List<Component> components = new List<Component>();
        private Transform trans;

        public GameObject(string name)
        {
            this.name = name;
            trans = new Transform();
            trans.gameObject = this;
            components.Add(trans);
            Engine.objects.Add(this);
        }

        public Transform transform
        {
            get { return trans; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
        }

        // As in Unity, a component of an inactive object is woken when the object turns active.
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (activeInHierarchy)
            {
                foreach (Component component in trans.GetComponentsInChildren<Component>())
                {
                    component.CallAwake();
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T));
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy)
            {
                component.CallAwake();
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return GetComponent(typeof(T)) as T;
        }

        public Component GetComponent(Type type)
        {
            return components.Find(delegate(Component c) { return type.IsInstanceOfType(c); });
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(delegate(GameObject go) { return go.name == name && go.activeInHierarchy; });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        // Components of inactive objects are left out, as in Unity.
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            if (gameObject.activeInHierarchy)
            {
                Collect(transform, found);
            }
            return found.ToArray();
        }

        private static void Collect<T>(Transform trans, List<T> found) where T : Component
        {
            if (!trans.gameObject.activeSelf)
            {
                return;
            }
            foreach (Component component in trans.gameObject.components)
            {
                if (component is T)
                {
                    found.Add((T)component);
                }
            }
            foreach (Transform child in trans.children)
            {
                Collect(child, found);
            }
        }

        // Awake is found by name, as Unity does, on the class or the nearest base that has it.
        internal void CallAwake()
        {
            if (awoken || destroyed)
            {
                return;
            }
            awoken = true;
            for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                MethodInfo awake = type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (awake != null)
                {
                    // An exception from Awake reaches the caller of AddComponent, SetActive or
                    // Instantiate here, while Unity logs it and carries on.
                    awake.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        // Positions are world positions: a new parent keeps them, as Unity does by default.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public int GetChildCount()
        {
            return children.Count;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            double length = Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            if (length > 0)
            {
                float pitch = (float)(-Math.Asin(d.y / length) * 180 / Math.PI);
                float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
                rotation = Quaternion.Euler(new Vector3(pitch, yaw, 0));
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Does not check that the object is active, while Unity refuses to start a coroutine
            // on an inactive GameObject and logs an error.
            Coroutine coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            Engine.Step(coroutine);
            return coroutine;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public class ScriptableObject : Object
    {
    }

    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
    }

    // Plays nothing: it only keeps what it was told to play.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = clip != null;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
