/*
 * Holds a resCCe entry of a ret item. Every field is a plain string, so no date or number parsing
 * happens on read.
 */
namespace Entidades.NFE.DistribuicaoDFe
{
    public class resCCe
    {
        public string NSU { get; set; }
        public string chNFe { get; set; }
        public string dhEvento { get; set; }
        public string tpEvento { get; set; }
        public string nSeqEvento { get; set; }
        public string descEvento { get; set; }
        public string xCorrecao { get; set; }
    }
}
