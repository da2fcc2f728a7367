using Common;
using Hover.States;
using UnityEngine;

namespace Hover {

    /// <summary>
    /// Held by the first scene; begins the title.
    /// </summary>
    public class Boot : MonoBehaviour {

        void Start()
        {
            State.Begin(State.Create<TitleState>());
        }
    }
}
