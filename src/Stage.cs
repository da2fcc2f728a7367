using UnityEngine;

namespace Hover {

    /// <summary>
    /// The stage prefab's component. Its level is engine art.
    /// </summary>
    public class Stage : MonoBehaviour {
    }
}
