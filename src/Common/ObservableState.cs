/*
 * A state that counts its changes like ObservableModel and can be marked discarded, after which
 * Act on its views runs nothing.
 */
using Common.Models;

namespace Common {

    public class ObservableState : State, IObservable {

        public int version { get; private set; }

        public bool discarded { get; private set; }

        public void SetDirty()
        {
            ++version;
        }

        public void Discard()
        {
            discarded = true;
        }
    }
}
