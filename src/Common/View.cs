/*
 * Keeps the state and model a view was bound to; Describe turns the model into text lines, and Act
 * runs the model's action with the given path.
 */
using System.Collections.Generic;
using Common.ViewBinding;
using UnityEngine;

namespace Common {

    /// <summary>
    /// Shows a model, bound through Common.ViewBinding. A discarded state's view takes no actions.
    /// </summary>
    public class View : MonoBehaviour {

        State		m_state;
        object		m_model;

        public int layer { get; set; }

        public int order { get; set; }

        public object model
        {
            get { return m_model; }
        }

        public void Bind(State state, object model)
        {
            m_state = state;
            m_model = model;
        }

        public List<string> Describe()
        {
            return Binding.Describe(m_model);
        }

        public bool Act(string path)
        {
            var state = m_state as ObservableState;
            // A discarded ObservableState makes Act report true without running anything;
            // otherwise the result is whether the path named an action.
            return (state != null && state.discarded) || Binding.Invoke(m_model, path);
        }
    }
}
