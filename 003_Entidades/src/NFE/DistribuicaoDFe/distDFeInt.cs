/*
 * Request root for DFe distribution, written by XmlSerializer with versao as an attribute and the
 * other members as elements. ShouldSerializeCPF leaves CPF out when it is null or empty. Query
 * blocks left null are not written, so the caller sets only the one it needs.
 */
#region

using System.Xml.Serialization;

#endregion

namespace Entidades.NFE.DistribuicaoDFe
{
    [XmlRootAttribute(Namespace = "http://www.portalfiscal.inf.br/nfe", ElementName = "distDFeInt", DataType = "string")]
    public class distDFeInt
    {
        [XmlAttribute] public string versao { get; set; }

        public string tpAmb { get; set; }

        public string cUFAutor { get; set; }

        public string CNPJ { get; set; }

        public string CPF { get; set; }

        public bool ShouldSerializeCPF()
        {
            return CPF != null && CPF != string.Empty;
        }
        //Variaveis de controle

        public distNSU distNSU { get; set; }
        public consNSU consNSU { get; set; }
        public consChNFe consChNFe { get; set; }
    }
}
