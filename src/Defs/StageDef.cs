/*
 * A stage row holds its world and name as Refs by id, the rule for clearing it, the resource to
 * load and a time limit. next is the following row in table order, even across worlds, or null
 * after the last row.
 */
using Common.Defs;

namespace Hover.Defs {

    public class StageDef : Def<StageDef> {

        public Def<WorldDef>.Ref	world;
        public Def<LangDef>.Ref		name;
        public Rule					rule;
        public string				resource;
        public int					variation;
        public float				timeLimit;

        public class Rule
        {
            public bool				requireCoin;
            public int				requiredCoin;
            public bool				requireGoal;
            public string			text;
        }

        public StageDef next
        {
            get
            {
                var all = GetAll();
                int index = all.IndexOf(this) + 1;
                return index < all.Count ? all[index] : null;
            }
        }
    }
}
