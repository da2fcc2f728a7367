/*
 * Empty View subclass that adds no members of its own.
 */
using Common;
using Common.ViewBinding;
using Defs = Hover.Defs;

namespace Hover.Views {

    public class ResultView : View {
    }
}
