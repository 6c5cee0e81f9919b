// Stand-in for Unity's GameObject: components are woken (Awake, then OnEnable) when added to an
// active object or when an inactive one is activated. Only the object's own active flag counts.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_live = new List<GameObject>();
        internal readonly List<Component> _components = new List<Component>();
        Transform _transform;
        bool _activeSelf = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            s_live.Add(this);
            _transform = (Transform)Add(Array.IndexOf(components, typeof(RectTransform)) < 0 ? typeof(Transform) : typeof(RectTransform));
            foreach (Type type in components)
            {
                if (type != typeof(RectTransform))
                {
                    Add(type);
                }
            }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return _transform; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf != value)
            {
                _activeSelf = value;
                foreach (Component component in _components.ToArray())
                {
                    if (value)
                    {
                        component.Enable();
                    }
                    else
                    {
                        component.Send("OnDisable");
                    }
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)Add(typeof(T));
        }

        public T GetComponent<T>()
        {
            foreach (Component component in _components)
            {
                if (component is T)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        // As a scene load does, fills serialized fields (name, value, name, value...) before the
        // component wakes.
        internal Component Add(Type type, params object[] fields)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            for (int i = 0; i < fields.Length; i += 2)
            {
                FieldInfo field = null;
                for (Type owner = type; field == null; owner = owner.BaseType)
                {
                    field = owner.GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                }
                field.SetValue(component, fields[i + 1]);
            }
            component._gameObject = this;
            _components.Add(component);
            if (_activeSelf)
            {
                component.Enable();
            }
            return component;
        }

        internal override void OnDestroyed()
        {
            foreach (Component component in _components.ToArray())
            {
                Destroy(component);
            }
            s_live.Remove(this);
        }
    }
}
