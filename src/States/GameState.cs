/*
 * Runs one play of a stage. BeginImpl loads the "GameRunner" scene additively, waits one frame,
 * then starts the runner with the stage's resource, variation and time limit and shows GameView
 * bound to this state. The runner reports coins, reaching the goal and death through
 * IGameRunnerHandler, and the stage rule decides which of these end the game. FinishGame runs
 * once: it scores the remaining time, records the result on the current user and switches to
 * ResultState a frame later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Common;
using Common.Models;
using Defs = Hover.Defs;
using UserData = Hover.Models.UserModel;
using Result = Hover.Models.Result;
using Common.Defs;

namespace Hover.States {
    public class GameState : ObservableState, IHasTrackingParameter, IGameRunnerHandler {

        Def<Defs.StageDef>.Ref	m_stage;
        int						m_coin;
        /// <summary>
        /// Set by the first FinishGame call so a later event, such as a goal after death, cannot
        /// record a second result.
        /// </summary>
        bool					m_finished;

        //============================

        void IGameRunnerHandler.GetCoin()
        {
            SoundManager.Instance.Play(Sounds.Coin);
            
            m_coin++;
            SetDirty();
            
            // With requiredCoin 3, the third coin ends the game as cleared. This happens only when
            // the rule requires coins.
            if(stage.rule.requireCoin && stage.rule.requiredCoin <= m_coin)
            {
                FinishGame(true);
            }
        }

        void IGameRunnerHandler.ReachGoal()
        {
            SoundManager.Instance.Play(Sounds.Goal);
            // When the rule does not require the goal, reaching it only plays the sound.
            if(stage.rule.requireGoal)
            {
                FinishGame(true);
            }
        }

        void IGameRunnerHandler.Die()
        {
            SoundManager.Instance.Play(Sounds.Die);
            // Death always ends the game as not cleared, whatever the rule.
            FinishGame(false);
        }

        Dictionary<string, object> IHasTrackingParameter.GetTrackingParameter()
        {
            var dic = new Dictionary<string, object>();
            dic.Add("stage", stage.id);
            return dic;
        }

        //============================
        //- public members

        public GameState() { }
        
        public void Init(Defs.StageDef stage)
        {
            m_stage = stage.reference;
        }
        
        public void RequestStart()
        {
            game.Run();
            SetDirty();
        }

        Defs.StageDef stage
        {
            get { return m_stage.value; }
        }

        public bool started
        {
            get { return game.started; }
        }

        public string time
        {
            // Two decimals, so 7.5 seconds left shows as "7.50".
            get { return string.Format("{0:0.00}", game.timeRemainings); }
        }

        public bool requireCoin
        {
            get { return stage.rule.requireCoin; }
        }

        public bool requireGoal
        {
            get { return stage.rule.requireGoal; }
        }

        public string coins
        {
            // Collected over required, for example "2/5".
            get { return string.Format("{0}/{1}", m_coin, stage.rule.requiredCoin); }
        }

        public string ruleText
        { 
            get { return stage.rule.text; }
        }

        public string name
        {
            get { return stage.name.value.str; }
        }
        
        //============================
        //- override members

        protected override void BeginImpl()
        {
            // Loaded additively so the scene of this state stays loaded beside the runner scene.
            Application.LoadLevelAdditive("GameRunner");

            StartCoroutine(StartGame());

            blackout.FadeIn(()=>{});
        }

        //============================
        //- private

        GameRunner game { get { return SingletonBehaviour<GameRunner>.Instance; } }

        IEnumerator StartGame()
        {
            // One frame passes before the runner singleton is used.
            yield return 0;

            game.StartGame(Common.Util.Load<Stage>(stage.resource), stage.variation, stage.timeLimit, this);

            Show<View>(View<View>("GameView", this));
        }

        void FinishGame(bool cleared)
        {
            if(!m_finished)
            {
                m_finished = true;

                game.Finish();

                // With timeLimit 60 and 42.5 seconds elapsed, the score is 17.5 × 100 = 1750. Past
                // the limit it clamps to 0, and the cast drops any fraction.
                int score = (int)Mathf.Max((stage.timeLimit - game.timeElapsed) * 100f, 0f);
                Result result = new Result(stage, cleared, game.timedUp, score);

                UserData.current.FinishStage(result);

                // The switch is deferred to a coroutine instead of happening inside the handler
                // call.
                StartCoroutine(SwitchToNext(result));
            }
        }

        IEnumerator SwitchToNext(Result result)
        {
            yield return 0;

            Switch(Create<ResultState>(x=>x.Init(stage, result)));
        }
    }
}
