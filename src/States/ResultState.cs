/*
 * Shows the outcome of a finished stage and offers what to do next. GameState creates it through
 * Init, which stores the stage and result and updates the interstitial-ad counters; BeginImpl then
 * shows ResultView bound to this state. The header text and colour are chosen by cleared first,
 * then timedUp. GotoTitle, Retry and GoNext fade out into another state, but GoNext shows an alert
 * when the stage has no next stage. EndImpl calls Discard on the GameRunner singleton when this
 * state ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LT = Common.Defs.LangDef;
using Common;
using Common.Models;
using Def = Common.Defs.Def<Hover.Defs.StageDef>;
using Defs = Hover.Defs;
using UserData = Hover.Models.UserModel;
using Common.Defs;

namespace Hover.States {

    public class ResultState : ObservableState, IHasTrackingParameter {

        Def.Ref			m_stage;
        Hover.Models.Result	m_result;

        /// <summary>
        /// Static, so the failure count and stage id carry over from one ResultState instance to
        /// the next.
        /// </summary>
        static int				numFail;
        static int				failedId;

        //============================

        Dictionary<string, object> IHasTrackingParameter.GetTrackingParameter()
        {
            var dic = new Dictionary<string, object>();
            dic.Add("stage", stage.id);
            dic.Add("cleared", cleared);
            dic.Add("timedUp", m_result.timedUp);
            return dic;
        }

        /// <summary>
        /// Model for the alert shown when no next stage exists: localized title and description,
        /// and Ok runs the given callback.
        /// </summary>
        class ConfirmViewModelContext : ObservableModel
        {
            System.Action		m_callback;

            public ConfirmViewModelContext(System.Action callback) { m_callback = callback; }
            public string title { get { return LangDef.GetByKey("UNDERCONSTRUCTION_TITLE").str; } }
            public string description { get { return LangDef.GetByKey("UNDERCONSTRUCTION_DESCRIPTION").str; } }
            public void Ok() { Util.SafeInvoke(m_callback); }
        }

        //============================
        //- public members

        public ResultState() { }

        public void Init(Defs.StageDef stage, Hover.Models.Result result)
        {
            m_stage = stage.reference;
            m_result = result;

            ProcessAd(m_result);
        }

        public Defs.StageDef stage
        {
            get { return m_stage.value; }
        }

        public bool cleared
        {
            get { return m_result.cleared; }
        }

        public bool bestScore
        {
            get { return m_result.isBestScore; }
        }

        public string header
        {
            get
            {
                // Cleared wins over timedUp. A result that is neither uses the third text.
                if(m_result.cleared) { return LT.Get(1001).str; }
                if(m_result.timedUp) { return LT.Get(1003).str; }
                return LT.Get(1002).str;
            }
        }

        public Color headerColor
        {
            get
            {
                if(m_result.cleared) { return Color.green; }
                if(m_result.timedUp) { return Color.yellow; }
                return Color.red;
            }
        }
        
        //============================
        //- score

        public bool hasScore
        {
            // Only cleared results expose a score.
            get { return m_result.cleared; }
        }

        public float score
        {
            get { return m_result.score; }
        }
        
        //============================
        //- override members

        protected override void BeginImpl()
        {
            Show<View>(View<View>("ResultView", this));
        }

        //============================
        //- actions

        public void GotoTitle()
        {
            Sounds.Back.Play();
            this.FadeOutAndSwitch(Create<TitleState>());
        }

        public void Retry()
        {
            Sounds.Forward.Play();
            this.FadeOutAndSwitch(Create<GameState>(x=>x.Init(stage)));
        }

        public void GoNext()
        {
            Sounds.Forward.Play();
            var next = stage.next;
            if(next != null)
            {
                this.FadeOutAndSwitch(Create<GameState>(x=>x.Init(next)));
            }
            else
            {
                View view = null;
                // The view variable is declared before the lambda so the callback can dismiss the
                // alert it belongs to.
                view = View<View>("AlertView",new ConfirmViewModelContext(()=>{
                    Sounds.Back.Play();
                    Dismiss(view);
                }));
                Show(1,0, view);
            }
        }

        //============================
        //- admob

        void ProcessAd(Hover.Models.Result result)
        {
            // Stages with id 3 or lower skip ad handling entirely.
            if(m_stage.id <= 3) { return; }

            SingletonBehaviour<AdManager>.Instance.LoadInterstitialIfNeeded();
            
            // A first clear resets the counters. Any other result counts toward an ad.
            if(result.isFirstClear)
            {
                numFail = 0;
                failedId = 0;
            }
            else
            {
                // Trace for stage 7: the first such result sets failedId 7 and numFail 0. The next
                // five raise numFail from 1 to 5, so the sixth result in a row shows the ad and
                // resets the count. After that, every fifth repeat shows one.
                if(result.stage.id != failedId)
                {
                    failedId = result.stage.id;
                    numFail = 0;
                }
                else if(++numFail >= 5)
                {
                    SingletonBehaviour<AdManager>.Instance.ShowInterstitial();
                    numFail = 0;
                }
            }
        }

        //============================
        //- when leaving

        protected override void EndImpl()
        {
            SingletonBehaviour<GameRunner>.Instance.Discard();
        }
    }
}
