/*
 * Lists the stages of one world and starts the chosen one. Init stores a reference to the world,
 * and the stages property wraps each of its stages in a StageInfo bound to SelectStage. StageInfo
 * reads playability and score from the current user's play records each time they are accessed,
 * and Select forwards only playable stages. Selecting fades out into a GameState for that stage,
 * and Back returns to WorldSelectState.
 */
using System.Collections;
using System.Collections.Generic;
using Common;
using Common.Defs;
using Common.Models;
using Common.ViewBinding;
using Defs = Hover.Defs;
using Definition = Common.Defs.Def<Hover.Defs.WorldDef>;
using UnityEngine;
using UserData = Hover.Models.UserModel;

namespace Hover.States {
    public class StageSelectState : ObservableState, IHasTrackingParameter {

        Definition.Ref				m_world;

        //============================

        Dictionary<string, object> IHasTrackingParameter.GetTrackingParameter()
        {
            var dic = new Dictionary<string, object>();
            dic.Add("world", m_world.id);
            return dic;
        }

        //============================
        //- public

        public class StageInfo : IObservable
        {
            Def<Defs.StageDef>.Ref			m_stage;
            System.Action<StageInfo>		m_onSelect;

            public StageInfo(Defs.StageDef stage, System.Action<StageInfo> onSelect) 
            { 
                m_stage = stage.reference;
                m_onSelect = onSelect;
                // version goes from 0 to 1 here, and nothing else in this class changes it.
                ++version;
            }

            public Defs.StageDef stage { get { return m_stage.value; } }

            //==========================

            public int version { get; private set; }
            public bool available { get { return true; } }
        
            public bool isPlayable
            { 
                get { return UserData.current.playRecords.IsPlayable(stage); }
            }

            public Color color
            { 
                // Locked stages are drawn grey and named "???", so they stay hidden until
                // playable.
                get { return isPlayable ? new Color(0.32941177f, 0.57254905f, 0.32941177f) : Color.grey; }
            }   

            public string name 
            { 
                get { return isPlayable ? stage.name.value.str : "???"; }
            }

            public bool hasScore
            {
                // A score of 0 counts as no score.
                get { return score > 0; }
            }

            public int score
            {
                get { return UserData.current.playRecords.GetScore(stage); }
            }
        
            public void Select()
            {
                if(isPlayable)
                {
                    // The callback is the owning state's SelectStage.
                    m_onSelect.Invoke(this);
                }
            }
        }

        //============================

        public StageSelectState() { }

        public void Init(Defs.WorldDef world)
        {
            m_world = world.reference;
        }
        
        //============================
        //- override members

        protected override void BeginImpl()
        {
            this.FadeInAndShow(View<View>("StageSelectView", this));
        }

        //============================
        //- actions

        public IEnumerable<StageInfo> stages
        {
            get
            {
                // A new StageInfo is built for every stage on each enumeration, and nothing is
                // cached.
                foreach(var w in m_world.value.GetStages())
                {
                    yield return new StageInfo(w, SelectStage);
                }
            }
        }

        void SelectStage(StageInfo info)
        {
            Sounds.Forward.Play();
            this.FadeOutAndSwitch(Create<GameState>(x=>x.Init(info.stage)));
        }

        public void Back()
        {
            Sounds.Back.Play();
            this.FadeOutAndSwitch(Create<WorldSelectState>());
        }
    }
}
