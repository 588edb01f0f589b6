/*
 * Response to a destined-invoice query, with every status field kept as a string. The ret list
 * starts empty. XmlElement("") maps the repeated elements into it without a wrapper, and because
 * the name is empty the element name falls back to the member name, ret.
 */
#region

using System.Collections.Generic;
using System.Xml.Serialization;

#endregion

namespace Entidades.NFE.DistribuicaoDFe
{
    [XmlRootAttribute(Namespace = "http://www.portalfiscal.inf.br/nfe", ElementName = "retConsNFeDest",
        DataType = "string")]
    public class retConsNFeDest
    {
        public retConsNFeDest()
        {
            ret = new List<ret>();
        }

        [XmlAttribute] public string versao { get; set; }

        public string tpAmb { get; set; }

        public string verAplic { get; set; }

        public string cStat { get; set; }

        public string xMotivo { get; set; }

        public string dhResp { get; set; }

        public string indCont { get; set; }

        public string ultNSU { get; set; }

        [XmlElement("")] public List<ret> ret { get; set; }
    }
}
