/*
 * The outcome of one play. Stage, cleared, timedUp and score are fixed at construction, while
 * UserModel.FinishStage sets isFirstClear and isBestScore later; the stage is kept as a Ref and
 * looked up on each read.
 */
using Common.Defs;
using Hover.Defs;

namespace Hover.Models {

    public class Result {

        Def<StageDef>.Ref	m_stage;

        public Result(StageDef stage, bool cleared, bool timedUp, int score)
        {
            m_stage = stage.reference;
            this.cleared = cleared;
            this.timedUp = timedUp;
            this.score = score;
        }

        public StageDef stage
        {
            get { return m_stage.value; }
        }

        public bool cleared { get; private set; }

        public bool timedUp { get; private set; }

        public int score { get; private set; }

        public bool isFirstClear { get; set; }

        public bool isBestScore { get; set; }
    }
}
