/*
 * A change counter: a value different from the last one read means a change.
 */
namespace Common.Models {

    public interface IObservable {

        int version { get; }
    }
}
