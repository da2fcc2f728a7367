/*
 * Checks that the tables load, that FinishStage sets its flags and keeps the best score, and that
 * clearing a stage opens the next stage and world. Each result comes from Finish, which passes a
 * Result that did not time up to the current user model.
 */
using Common.Defs;
using Hover.Defs;
using Hover.Models;
using Xunit;

namespace Hover.Tests {

    public class DataTests : Play {

        [Fact]
        public void TablesLoadAndNextCrossesWorlds()
        {
            Assert.Equal(new[] { 4, 5 }, WorldDef.Get(2).GetStages().ConvertAll(x => x.id));
            // Stage 3's next belongs to world 2, so next crosses worlds; stage 5 is the last row,
            // so its next is null.
            Assert.Equal(2, StageDef.Get(3).next.world.id);
            Assert.Null(StageDef.Get(5).next);
            Assert.Equal("Under construction", LangDef.GetByKey("UNDERCONSTRUCTION_TITLE").str);
        }

        [Fact]
        public void FinishStageFlagsAndKeepsBestClear()
        {
            var stage = StageDef.Get(2);
            var first = Finish(stage, true, 1000);
            // A score of 800 is below the record of 1000, so neither flag is set; 1500 beats it;
            // 2000 changes nothing because that run failed.
            var worse = Finish(stage, true, 800);
            var better = Finish(stage, true, 1500);
            var failed = Finish(stage, false, 2000);
            Assert.True(first.isFirstClear && first.isBestScore);
            Assert.False(worse.isFirstClear || worse.isBestScore);
            Assert.True(!better.isFirstClear && better.isBestScore);
            Assert.False(failed.isFirstClear || failed.isBestScore);
            // Load rereads PlayerPrefs, so this shows that the best score was saved.
            Assert.Equal(1500, UserModel.Load().playRecords.GetScore(stage));
        }

        [Fact]
        public void ClearingUnlocksNextStageAndWorld()
        {
            var records = UserModel.current.playRecords;
            Assert.True(records.IsPlayable(StageDef.Get(1)));
            Assert.False(records.IsPlayable(StageDef.Get(2)));
            Finish(StageDef.Get(1), true, 100);
            Assert.True(records.IsPlayable(StageDef.Get(2)));

            Assert.False(records.IsPlayable(WorldDef.Get(2)));
            // Clearing stage 3 opens world 2 because stage 4, world 2's first stage, follows it in
            // table order.
            Finish(StageDef.Get(3), true, 100);
            Assert.True(records.IsPlayable(WorldDef.Get(2)));
        }

        static Result Finish(StageDef stage, bool cleared, int score)
        {
            var result = new Result(stage, cleared, false, score);
            UserModel.current.FinishStage(result);
            return result;
        }
    }
}
