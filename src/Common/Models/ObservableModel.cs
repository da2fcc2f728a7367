/*
 * Counts changes: each SetDirty call raises version by one.
 */
namespace Common.Models {

    public class ObservableModel : IObservable {

        public int version { get; private set; }

        public void SetDirty()
        {
            ++version;
        }
    }
}
