/*
 * A world row with a name; GetStages filters all stage rows by this world's id, in table order.
 */
using System.Collections.Generic;
using Common.Defs;

namespace Hover.Defs {

    public class WorldDef : Def<WorldDef> {

        public Def<LangDef>.Ref		name;

        public List<StageDef> GetStages()
        {
            return Def<StageDef>.GetAll().FindAll(x => x.world.id == id);
        }
    }
}
