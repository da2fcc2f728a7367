/*
 * Empty View subclass that adds no members of its own.
 */
using Common;

namespace Hover.Views {

    public class WorldSelectView : View {
    }
}
