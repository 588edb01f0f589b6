/*
 * Wraps one chNFe value, written as distDFeInt's consChNFe child element.
 */
#region

using System.Xml.Serialization;

#endregion

namespace Entidades.NFE.DistribuicaoDFe
{
    public class consChNFe
    {
        public string chNFe { get; set; }
    }
}
