/*
 * Create builds a state on its own GameObject; Begin makes it current, sends an analytics event
 * and calls BeginImpl; Switch ends the current state, destroys its views and object, then begins
 * the next. Views are kept sorted by layer, then by order, so the list's last view is the topmost.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

namespace Common {

    /// <summary>
    /// One screen. One state runs at a time; it shows views, lowest first, and switches to the next.
    /// </summary>
    public class State : MonoBehaviour {

        static State		s_current;
        List<View>			m_views = new List<View>();

        public static State current
        {
            get { return s_current; }
        }

        public List<View> views
        {
            get { return m_views; }
        }

        public Blackout blackout
        {
            get { return SingletonBehaviour<Blackout>.Instance; }
        }

        public static T Create<T>(Action<T> init = null) where T : State
        {
            T state = new GameObject(typeof(T).Name).AddComponent<T>();
            if(init != null)
            {
                init(state);
            }
            return state;
        }

        public static void Begin(State state)
        {
            s_current = state;
            var tracked = state as IHasTrackingParameter;
            // A state without tracking data still sends its event, with an empty parameter set.
            Analytics.CustomEvent(state.GetType().Name, tracked != null ? tracked.GetTrackingParameter() : new Dictionary<string, object>());
            state.BeginImpl();
        }

        public void Switch(State next)
        {
            // EndImpl runs while the views still exist, and the next state begins only after this
            // one is destroyed.
            EndImpl();
            foreach(var view in m_views)
            {
                Destroy(view.gameObject);
            }
            Destroy(gameObject);
            Begin(next);
        }

        public T Show<T>(T view) where T : View
        {
            return Show(0, 0, view);
        }

        public T Show<T>(int layer, int order, T view) where T : View
        {
            view.layer = layer;
            view.order = order;
            // The view goes after the last view at or below its place, so views with equal layer
            // and order keep the order they were shown in. For example, with views at
            // (0,0),(0,0),(1,0), showing one at (0,0) finds index 1 and inserts at 2; when nothing
            // matches, -1 gives index 0.
            int index = m_views.FindLastIndex(x => x.layer < layer || (x.layer == layer && x.order <= order));
            m_views.Insert(index + 1, view);
            return view;
        }

        public void Dismiss(View view)
        {
            m_views.Remove(view);
            Destroy(view.gameObject);
        }

        protected T View<T>(string name, object model) where T : View
        {
            T view = Util.Load<T>(name);
            view.Bind(this, model);
            return view;
        }

        protected virtual void BeginImpl() { }

        protected virtual void EndImpl() { }
    }
}
