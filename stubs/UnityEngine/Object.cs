// Stands in for the Unity engine: objects, game objects and components.
using System;
using System.Collections.Generic;

namespace UnityEngine {

    public class Object {

        public string name { get; set; }

        /// <summary>
        /// Destroy acts at once here; Unity delays destruction until after the current frame's
        /// Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.DestroyImpl();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return PlayerLoop.Find<T>();
        }

        internal virtual void DestroyImpl() { }
    }

    public class GameObject : Object {

        List<Component>		m_components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.name = name;
            component.gameObject = this;
            m_components.Add(component);
            PlayerLoop.Add(component as MonoBehaviour);
            return component;
        }

        internal override void DestroyImpl()
        {
            m_components.ForEach(x => x.DestroyImpl());
        }
    }

    public class Component : Object {

        public GameObject gameObject { get; internal set; }
    }
}
