// Stand-in for Unity's Component: sends the engine's messages (Awake, OnEnable, Start, Update,
// OnDisable, OnDestroy) to the most derived method of that name, as Unity does.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject _gameObject;
        internal bool _awake;
        internal bool _started;

        public GameObject gameObject
        {
            get { return _gameObject; }
        }

        public Transform transform
        {
            get { return _gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        internal void Send(string message)
        {
            for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    // An exception from the message reaches the caller unwrapped, where Unity logs
                    // it and carries on.
                    method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }

        internal void Enable()
        {
            if (!_awake)
            {
                _awake = true;
                Send("Awake");
            }
            Send("OnEnable");
        }

        internal override void OnDestroyed()
        {
            _gameObject._components.Remove(this);
            if (_awake)
            {
                if (_gameObject.activeSelf)
                {
                    Send("OnDisable");
                }
                Send("OnDestroy");
            }
        }
    }
}
