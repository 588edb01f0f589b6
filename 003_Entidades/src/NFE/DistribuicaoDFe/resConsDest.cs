/*
 * Summary fields shared by resNFe, resCanc and NFeDestinadas. NSU is an XML attribute and the rest
 * are elements. dEmi and dhRecbto are parsed as xs:dateTime and vNF as a decimal, so a malformed
 * value makes deserialization throw.
 */
#region

using System;
using System.Xml.Serialization;

#endregion

namespace Entidades.NFE.DistribuicaoDFe
{
    public class resConsDest
    {
        [XmlAttribute] public string NSU { get; set; }

        public string chNFe { get; set; }

        public string CNPJ { get; set; }

        public string xNome { get; set; }

        public string IE { get; set; }

        public DateTime dEmi { get; set; }

        public string tpNF { get; set; }

        public decimal vNF { get; set; }

        public string digVal { get; set; }

        public DateTime dhRecbto { get; set; }

        public string cSitNFe { get; set; }

        public string cSitConf { get; set; }
    }
}
