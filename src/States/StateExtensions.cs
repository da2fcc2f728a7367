/*
 * Transition helpers for states: fade out and then switch, show a view and then fade in, and fetch
 * the current user.
 */
using Common;
using Hover.Models;

namespace Hover.States {

    static class StateExtensions {

        public static void FadeOutAndSwitch(this State state, State toState)
        {
            // Observable states are discarded before the fade begins. Other states go straight to
            // the fade.
            if(state is ObservableState)
            {
                (state as ObservableState).Discard();
            }

            // Switch runs only once the fade-out completes.
            state.blackout.FadeOut(()=>{
                state.Switch(toState);
            });
        }

        public static void FadeInAndShow(this State state, View view)
        {
            state.Show(view);
            state.blackout.FadeIn(()=>{});
        }

        public static UserModel GetUser(this State state) { return UserModel.current; }
    }
}
