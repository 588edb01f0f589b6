/*
 * XmlElement maps the repeated docZip elements directly into the list, with no wrapper element.
 * The constructor makes sure the list is never null.
 */
#region

using System.Collections.Generic;
using System.Xml.Serialization;

#endregion

namespace Entidades.NFE.DistribuicaoDFe
{
    public class loteDistDFeInt
    {
        public loteDistDFeInt()
        {
            docZip = new List<docZip>();
        }

        [XmlElement("docZip")]
        public List<docZip> docZip { get; set; }
    }
}
