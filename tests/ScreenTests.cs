/*
 * Checks the menu screens: the title's total score and its single-play transition, and moving
 * between world and stage selection. It also checks that a locked select or an unknown tap leaves
 * the state alone.
 */
using Common;
using Hover.Defs;
using Hover.Models;
using Hover.States;
using UnityEngine;
using Xunit;

namespace Hover.Tests {

    public class ScreenTests : Play {

        [Fact]
        public void StartShowsTitleWithTotalAndSinglePlayFadesToWorlds()
        {
            UserModel.current.FinishStage(new Result(StageDef.Get(1), true, false, 1234));
            new GameObject("Boot").AddComponent<Boot>();
            Idle();
            Assert.Equal("1234", Shown("totalScore"));

            Tap("SinglePlay");
            // A second tap while the fade runs still reports handled. The state stays TitleState
            // until Idle, and the Forward sound is logged once, since splitting on it gives two
            // parts.
            Assert.True(Tap("SinglePlay"));
            Assert.IsType<TitleState>(State.current);
            Idle();
            Assert.IsType<WorldSelectState>(State.current);
            Assert.Equal(2, output.ToString().Split("sound: Forward").Length);
        }

        [Fact]
        public void WorldsStagesAndBack()
        {
            State.Begin(State.Create<WorldSelectState>());
            Tap("worlds 0 Select");
            Idle();
            Assert.Contains("analytics: StageSelectState world=1", output.ToString());
            Assert.Equal("1-1 Coin Field", Shown("stages 0 name"));
            // The second stage of world 1 is still locked, so its name reads ???.
            Assert.Equal("???", Shown("stages 1 name"));

            Tap("Back");
            Idle();
            Assert.Equal("???", Shown("worlds 1 name"));
            Tap("Back");
            Idle();
            Assert.IsType<TitleState>(State.current);
        }

        [Fact]
        public void LockedSelectAndUnknownTapDoNothing()
        {
            State.Begin(State.Create<StageSelectState>(x => x.Init(WorldDef.Get(1))));
            var stages = State.current;
            // Selecting the locked stage is handled but changes nothing, while the unknown action
            // Jump returns false.
            Assert.True(Tap("stages 1 Select"));
            Assert.False(Tap("stages 1 Jump"));
            Idle();
            Assert.Same(stages, State.current);
        }
    }
}
