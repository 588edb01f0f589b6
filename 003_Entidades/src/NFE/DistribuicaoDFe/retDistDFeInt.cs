/*
 * Response from the distribution service: status code, message, response time and NSU range, all
 * as strings, with the documents held in loteDistDFeInt. The constructor creates that lot, so it
 * stays non-null even when the response carries none.
 */
#region

using System.Xml.Serialization;

#endregion

namespace Entidades.NFE.DistribuicaoDFe
{
    [XmlRootAttribute(Namespace = "http://www.portalfiscal.inf.br/nfe", ElementName = "retDistDFeInt",
        DataType = "string")]
    public class retDistDFeInt
    {
        public retDistDFeInt()
        {
            loteDistDFeInt = new loteDistDFeInt();
        }

        [XmlAttribute] public string versao { get; set; }

        public string tpAmb { get; set; }

        public string verAplic { get; set; }

        public string cStat { get; set; }

        public string xMotivo { get; set; }

        public string dhResp { get; set; }

        public string ultNSU { get; set; }

        public string maxNSU { get; set; }

        public loteDistDFeInt loteDistDFeInt { get; set; }
    }
}
