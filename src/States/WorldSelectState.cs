/*
 * Lets the player pick a world. BeginImpl fades in WorldSelectView bound to this state. The worlds
 * property wraps every world definition in a WorldInfo that reads playability from the current
 * user's play records on each access. Select on a WorldInfo calls SelectWorld only when the world
 * is playable, which fades out into a StageSelectState initialised with that world. Back returns
 * to the title.
 */
using System.Collections;
using System.Collections.Generic;
using Common;
using Common.Defs;
using Common.Models;
using Common.ViewBinding;
using Defs = Hover.Defs;
using Definition = Common.Defs.Def<Hover.Defs.WorldDef>;
using UserData = Hover.Models.UserModel;
using UnityEngine;

namespace Hover.States {

    public class WorldSelectState : ObservableState {

        //============================
        //- public

        public class WorldInfo : IObservable
        {
            Definition.Ref				m_world;
            System.Action<WorldInfo>	m_onSelect;

            public WorldInfo(Defs.WorldDef world, System.Action<WorldInfo> onSelect) 
            { 
                m_world = world.reference;
                m_onSelect = onSelect;
                // version becomes 1 here, and nothing else in this class changes it.
                ++version; 
            }

            public Defs.WorldDef world { get { return m_world.value; } }

            //==========================

            public int version { get; private set; }

            public bool available { get { return true; } }
        
            public bool isPlayable
            { 
                get { return UserData.current.playRecords.IsPlayable(world); }
            }

            public Color color
            { 
                // Locked worlds are grey and shown as "???".
                get { return isPlayable ? new Color(0.31764707f, 0.58431375f, 0.654902f) : Color.grey; }
            }   

            public string name 
            { 
                get { return isPlayable ? world.name.value.str : "???"; }
            }

            public void Select()
            {
                if(isPlayable)
                {
                    // The callback is SelectWorld of the owning state.
                    m_onSelect.Invoke(this);
                }
            }
        }

        public WorldSelectState() { }
        
        //============================
        //- override members

        protected override void BeginImpl()
        {
            this.FadeInAndShow(View<View>("WorldSelectView", this));
        }

        //============================
        //- actions

        public IEnumerable<WorldInfo> worlds
        {
            get
            {
                // Every world definition is yielded, each wrapped in a new WorldInfo on every
                // enumeration.
                foreach(var w in Definition.GetAll())
                {
                    yield return new WorldInfo(w, SelectWorld);
                }
            }
        }

        public void Back()
        {
            Sounds.Back.Play();
            this.FadeOutAndSwitch(Create<TitleState>());
        }

        void SelectWorld(WorldInfo info)
        {
            Sounds.Forward.Play();
            this.FadeOutAndSwitch(Create<StageSelectState>(x=>x.Init(info.world)));
        }
    }
}
