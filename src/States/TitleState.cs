/*
 * Title screen. It fades in TitleView bound to itself, exposes the current user's total score from
 * the play records, and SinglePlay moves to world selection.
 */
using Common;
using Common.Models;
using UnityEngine;
using Defs = Hover.Defs;
using UserData = Hover.Models.UserModel;

namespace Hover.States {

    public class TitleState : ObservableState {

        public TitleState() { }

        public int totalScore
        {
            get { return UserData.current.playRecords.totalScore; }
        }

        public bool hasScore
        {
            // A total of 0 means no score is shown.
            get { return totalScore > 0; }
        }
        //============================
        //- override members

        protected override void BeginImpl()
        {
            this.FadeInAndShow(View<View>("TitleView", this));
        }

        //============================
        //- actions

        public void SinglePlay()
        {
            Sounds.Forward.Play();
            this.FadeOutAndSwitch(Create<WorldSelectState>());
        }
    }
}
