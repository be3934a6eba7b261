// Stands in for the Unity engine (UnityEngine): objects, components and their messages, with only
// the members that the game's scripts call. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal readonly int id = ++count;

        public string name { get; set; }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.GetComponent<Transform>(); } }
        public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.StartCoroutine(this, routine);
        }
    }

    /// <summary>The camera looks along z at the xy plane, one world unit a pixel, its position at
    /// the screen's bottom-left corner.</summary>
    public class Camera : Component
    {
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            // There is no projection: the result is only the offset from the camera, where Unity
            // projects through the camera's view and field of view.
            return new Vector3(position.x - c.x, position.y - c.y, position.z - c.z);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type requiredComponent)
        {
            type = requiredComponent;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool isActive = true;

        public GameObject(string name)
        {
            this.name = name;
            PlayerLoop.objects.Add(this);
            Attach(new Transform());
        }

        internal Transform transform { get { return GetComponent<Transform>(); } }

        /// <summary>Turning an object on wakes the components that have not had Awake yet.</summary>
        public bool active
        {
            get { return isActive; }
            set
            {
                // Turning the object off calls nothing here, where Unity sends OnDisable to its
                // scripts.
                isActive = value;
                if (value)
                    foreach (Component c in components.ToArray())
                        PlayerLoop.Awake(c);
            }
        }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (components.Find(r.type.IsInstanceOfType) == null)
                    AddComponent(r.type);
            Component c = (Component)Activator.CreateInstance(componentType);
            Attach(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (isActive)
                PlayerLoop.Awake(c);
        }
    }
}
