namespace Common.Defs {

    public class EmblemSetDef {
    }
}
