/*
 * Holds the NSU fields of a distribution query. XmlSerializer finds each ShouldSerialize method by
 * its name and leaves that element out when its value is null or empty, so only the fields that
 * were set appear in the XML.
 */
#region

using System.Xml.Serialization;

#endregion

namespace Entidades.NFE.DistribuicaoDFe
{
    public class distNSU
    {
        public bool ShouldSerializeultNSU()
        {
            return ultNSU != null && ultNSU != string.Empty;
        }

        public string ultNSU { get; set; }

        public bool ShouldSerializeconsNSU()
        {
            return this.consNSU != null && this.consNSU != string.Empty;
        }

        public string consNSU { get; set; }

        public bool ShouldSerializeNSU()
        {
            return NSU != null && NSU != string.Empty;
        }

        public string NSU { get; set; }
    }
}
