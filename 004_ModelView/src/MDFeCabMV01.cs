/*
 * Header row for an MDF-e list; dhEmi is a string rather than a DateTime, and Excluido is a
 * nullable flag.
 */
namespace ModelView
{
    public class MDFeCabMV01
    {
        public int Codigo { get; set; }
        public string nMDFe { get; set; }
        public string dhEmi { get; set; }
        public string nRec { get; set; }
        public string nProt { get; set; }
        public string btnConsultarProt { get; set; }
        public string btnCancelarMDFe { get; set; }
        public bool? Excluido { get; set; }
    }
}
