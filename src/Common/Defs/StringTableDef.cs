namespace Common.Defs {

    public class StringTableDef {
    }
}
