/*
 * Address row with person name and address type as text; Numero and CEP are strings, so leading
 * zeros and formatting stay as entered.
 */
namespace ModelView
{
    public class EnderecoMV
    {
        public int Codigo { get; set; }
        public string Pessoa { get; set; }
        public string Tipo { get; set; }
        public string Endereco { get; set; }
        public string Numero { get; set; }
        public string PontoRef { get; set; }
        public string Bairro { get; set; }
        public string CEP { get; set; }
        public string Cidade { get; set; }
        public string UF { get; set; }


    }
}
