/*
 * Referenced document: header code, access key and the entry note number.
 */
namespace ModelView
{
    public class NFeDocRefMV01
    {
        public int CodigoCab { get; set; }
        public string ChaveAcesso { get; set; }
        public int NumeroNotaE { get; set; }
    }
}
