// Stands in for the Unity engine: behaviours, coroutines and the frame loop that runs them.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

    public class MonoBehaviour : Component {

        internal List<IEnumerator>	coroutines = new List<IEnumerator>();
        internal bool				started;
        internal bool				destroyed;

        public void StartCoroutine(IEnumerator routine)
        {
            if(!destroyed && routine.MoveNext())
            {
                coroutines.Add(routine);
            }
        }

        internal override void DestroyImpl()
        {
            destroyed = true;
            coroutines.Clear();
            PlayerLoop.behaviours.Remove(this);
        }
    }

    /// <summary>
    /// A frame calls Start and Update, then resumes each coroutine to its next yield.
    /// </summary>
    public static class PlayerLoop {

        internal static List<MonoBehaviour>	behaviours = new List<MonoBehaviour>();

        public static bool idle
        {
            get { return behaviours.TrueForAll(x => x.coroutines.Count == 0); }
        }

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach(var behaviour in behaviours.ToArray())
            {
                if(!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                Call(behaviour, "Update");
            }
            // A coroutine started during this frame's Start or Update is resumed again in the same
            // frame, whereas Unity resumes a routine that yields 0 or null only on the next frame.
            foreach(var behaviour in behaviours.ToArray())
            {
                foreach(var routine in behaviour.coroutines.ToArray())
                {
                    if(!behaviour.destroyed && !routine.MoveNext())
                    {
                        behaviour.coroutines.Remove(routine);
                    }
                }
            }
        }

        public static void Clear()
        {
            behaviours.Clear();
        }

        internal static void Add(MonoBehaviour behaviour)
        {
            if(behaviour != null)
            {
                behaviours.Add(behaviour);
                Call(behaviour, "Awake");
            }
        }

        internal static T Find<T>() where T : Object
        {
            return behaviours.Find(x => x is T) as T;
        }

        static void Call(MonoBehaviour behaviour, string message)
        {
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if(method != null && !behaviour.destroyed)
            {
                method.Invoke(behaviour, null);
            }
        }
    }
}
