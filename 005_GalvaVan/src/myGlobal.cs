/*
 * Static members shared across the app; myConfig and pessoaEmissor start as null until something
 * assigns them.
 */
namespace GalvaVan
{
    public static class myGlobal
    {
        public static config myConfig = null;
        public static Config.getConfig myGetConfig { get; set; }
        public static Entidades.Pessoas pessoaEmissor { get; set; } = null;
    }

}
