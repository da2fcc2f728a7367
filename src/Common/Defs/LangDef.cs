/*
 * A row of text; GetByKey gives the first row with that key, or null.
 */
namespace Common.Defs {

    public class LangDef : Def<LangDef> {

        public string		key;
        public string		str;

        public static LangDef GetByKey(string key)
        {
            return GetAll().Find(x => x.key == key);
        }
    }
}
