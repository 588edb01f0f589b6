/*
 * One document from a distribution response. NSU and schema are read from attributes, and
 * XmlSerializer decodes the element's base64 text into the Value bytes.
 */
#region

using System.Xml.Serialization;

#endregion

namespace Entidades.NFE.DistribuicaoDFe
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class docZip
    {
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "token")]
        public string NSU { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string schema { get; set; }

        [System.Xml.Serialization.XmlTextAttribute(DataType = "base64Binary")]
        public byte[] Value { get; set; }
    }
}
