/*
 * Supplies the data sent with a state's analytics event when it begins.
 */
using System.Collections.Generic;

namespace Common {

    public interface IHasTrackingParameter {

        Dictionary<string, object> GetTrackingParameter();
    }
}
