/*
 * Drives whole stages through the shared Play harness. Begin enters a GameState, and Run starts it
 * and feeds scripted words to the GameRunner. Run then returns the ResultState the stage ends in.
 * The tests check the result headers and scores, the result screen's buttons, and how many
 * interstitial lines get logged over repeated results.
 */
using Common;
using Hover.Defs;
using Hover.Models;
using Hover.States;
using UnityEngine;
using Xunit;

namespace Hover.Tests {

    public class GameTests : Play {

        [Theory]
        [InlineData(1, "goal coin coin coin die", "Stage cleared!", 2850)]
        [InlineData(2, "coin goal", "Stage cleared!", 3850)]
        [InlineData(2, "die goal", "Failed", 3850)]
        [InlineData(1, "wait wait", "Time up", 0)]
        public void StageEndings(int stage, string script, string header, int score)
        {
            Begin(stage);
            var result = Run(script);
            Assert.Equal(header, result.header);
            // hasScore must be true for a cleared stage and false for every other ending.
            Assert.Equal(header == "Stage cleared!", result.hasScore);
            Assert.Equal(score, result.score);
        }

        [Fact]
        public void ResultGoesNextRetriesAndGoesToTitle()
        {
            Begin(4);
            Run("die");
            Tap("GoNext");
            // Idle lets the transition finish before the new stage's name is read.
            Idle();
            Assert.Equal("2-2 Narrow Pass", Shown("name"));

            Run("goal");
            Tap("GoNext");
            Assert.Equal("Under construction", Shown("title"));
            Tap("Ok");
            // Once Ok is tapped the dialog is gone and a single view is left, so the next tap
            // reaches the result screen.
            Assert.Single(State.current.views);

            Tap("Retry");
            Idle();
            Assert.Equal("2-2 Narrow Pass", Shown("name"));
            Run("goal");
            Tap("GotoTitle");
            Idle();
            Assert.IsType<TitleState>(State.current);
            // Leaving for the title must also remove the stage's GameRunner.
            Assert.Null(Object.FindObjectOfType<GameRunner>());
        }

        [Fact]
        public void InterstitialOnSixthResultThenEveryFifthAboveStage3()
        {
            // Each entry is a running total, so a rise marks the result that logged an ad. For
            // stage 4 it rises at index 5 and index 10, which are the sixth and eleventh failed
            // results after the first clear.
            Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 2 }, Ads(4));
            Assert.Equal(new int[11], Ads(3));
        }

        static void Begin(int stage)
        {
            State.Begin(State.Create<GameState>(x => x.Init(StageDef.Get(stage))));
            Idle();
        }

        static ResultState Run(string script)
        {
            Tap("RequestStart");
            // The step comes before the lookup so the GameRunner exists by then. Words other than
            // the four listed are ignored.
            PlayerLoop.Step(1.5f);
            var runner = Object.FindObjectOfType<GameRunner>();
            foreach(var word in script.Split(' '))
            {
                if(word == "coin") { runner.OnCoin(); }
                if(word == "goal") { runner.OnGoal(); }
                if(word == "die") { runner.OnCrash(); }
                if(word == "wait") { PlayerLoop.Step(20f); }
            }
            Idle();
            // The cast throws if the script left the stage unfinished.
            return (ResultState)State.current;
        }

        int[] Ads(int id)
        {
            var stage = StageDef.Get(id);
            var counts = new int[11];
            // Output from earlier in the test is dropped, so only this loop's ad lines are
            // counted.
            output.GetStringBuilder().Clear();
            var cleared = new Result(stage, true, false, 1) { isFirstClear = true };
            State.Create<ResultState>(x => x.Init(stage, cleared));
            for(int i = 0; i < counts.Length; ++i)
            {
                State.Create<ResultState>(x => x.Init(stage, new Result(stage, false, false, 0)));
                counts[i] = output.ToString().Split("interstitial shown").Length - 1;
            }
            return counts;
        }
    }
}
