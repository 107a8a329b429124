// Engine stand-in (not the real engine): game objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        // Finds a component of that type on an active object, as the engine does.
        public static Object FindObjectOfType(Type type)
        {
            return Host.objects.Where(g => !g.destroyed && g.activeInHierarchy)
                               .SelectMany(g => g.components)
                               .FirstOrDefault(c => type.IsInstanceOfType(c));
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this, name = name });
            Host.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        // Activating an object wakes the behaviours that were added while it was inactive.
        public void SetActive(bool value)
        {
            // Unlike Unity, which also sends OnEnable and OnDisable, this stub sends only Awake,
            // and only to behaviours that have not woken yet.
            activeSelf = value;
            if (activeInHierarchy) Host.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this, name = name };
            components.Add(c);
            if (activeInHierarchy) Host.Wake(this);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Unlike Unity, which sends OnEnable or OnDisable when this changes, it is a plain
        /// property here.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Runs the named method of this behaviour as a coroutine.
        public void StartCoroutine(string methodName)
        {
            // Unlike Unity, which returns a Coroutine and logs an error for an unknown name,
            // nothing is returned here and a name with no method throws.
            var method = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            Host.StartCoroutine(this, (IEnumerator)method.Invoke(this, null));
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        /// <summary>
        /// The size is ignored here, unlike Unity, which creates a texture of that width and
        /// height.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Transform : Component, IEnumerable
    {
        Vector3 _localPosition = Vector3.zero;
        Quaternion _localRotation = Quaternion.identity;
        Vector3 _localScale = Vector3.one;
        Transform _parent;
        readonly List<Transform> children = new List<Transform>();

        // Changing the parent keeps the world position and rotation, as the engine does.
        public Transform parent
        {
            get { return _parent; }
            set
            {
                // Unity also adjusts localScale to keep the world scale; here localScale stays as
                // it was.
                Vector3 p = position;
                Quaternion r = rotation;
                if (_parent != null) _parent.children.Remove(this);
                _parent = value;
                if (_parent != null) _parent.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
        public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
        public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }

        public Vector3 lossyScale
        {
            get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); }
        }

        public Vector3 position
        {
            get { return _parent == null ? _localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, _localPosition); }
            set
            {
                if (_parent == null) { _localPosition = value; return; }
                Vector3 local = Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
                Vector3 s = _parent.lossyScale;
                _localPosition = new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        // Finds a descendant by a child's name or by a path of names separated by '/'.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }
}
