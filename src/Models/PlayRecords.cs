/*
 * Records hold a score per stage id; totalScore sums them, and GetScore gives 0 for a stage
 * without a record. A stage is playable when it is the table's first or the stage before it in
 * table order has a record, and a world is playable when its first stage is.
 */
using System.Collections.Generic;
using Common.Defs;
using Hover.Defs;

namespace Hover.Models {

    /// <summary>
    /// The best score of each cleared stage. A stage without a record is not cleared.
    /// </summary>
    public class PlayRecords {

        public List<StageRecord>	stages = new List<StageRecord>();

        public class StageRecord
        {
            public int				stage;
            public int				score;
        }

        public int totalScore
        {
            get
            {
                int total = 0;
                stages.ForEach(x => total += x.score);
                return total;
            }
        }

        public bool IsPlayable(StageDef stage)
        {
            var all = Def<StageDef>.GetAll();
            int index = all.IndexOf(stage);
            // The order crosses worlds: the first stage of one world opens once the previous
            // world's last stage has a record.
            return index == 0 || Find(all[index - 1]) != null;
        }

        public bool IsPlayable(WorldDef world)
        {
            var stages = world.GetStages();
            return stages.Count > 0 && IsPlayable(stages[0]);
        }

        public int GetScore(StageDef stage)
        {
            var record = Find(stage);
            return record == null ? 0 : record.score;
        }

        public StageRecord Find(StageDef stage)
        {
            return stages.Find(x => x.stage == stage.id);
        }
    }
}
