/*
 * Wraps one NSU value, written as distDFeInt's consNSU child element.
 */
#region

using System.Xml.Serialization;

#endregion

namespace Entidades.NFE.DistribuicaoDFe
{
    public class consNSU
    {
        public string NSU { get; set; }
    }
}
