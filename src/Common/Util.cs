/*
 * Helpers that call an action only when it is not null, and load a resource by path.
 */
using System;
using UnityEngine;

namespace Common {

    public static class Util {

        public static void SafeInvoke(Action action)
        {
            if(action != null)
            {
                action();
            }
        }

        public static T Load<T>(string path) where T : UnityEngine.Object
        {
            return Resources.Load<T>(path);
        }
    }
}
