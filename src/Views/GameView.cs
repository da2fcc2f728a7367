/*
 * Empty View subclass that adds no members of its own.
 */
using Common;
using UnityEngine;

namespace Hover.Views {

    public class GameView : View {
    }
}
