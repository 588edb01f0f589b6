/*
 * Same fields as resConsDest, and also readable as a standalone resNFe XML root.
 */
#region

using System.Xml.Serialization;

#endregion

namespace Entidades.NFE.DistribuicaoDFe
{
    [XmlRootAttribute(Namespace = "http://www.portalfiscal.inf.br/nfe", ElementName = "resNFe", DataType = "string")]
    public class resNFe : resConsDest
    {
    }
}
