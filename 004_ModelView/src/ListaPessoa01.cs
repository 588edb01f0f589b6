/*
 * Person list rows: ListaPessoa01 holds code, name and address parts, and ListaPessoa02 inherits
 * all of them and adds two landline and two mobile phone fields.
 */
namespace ModelView
{
    public class ListaPessoa01
    {
        public int Codigo { get; set; }
        public string Nome { get; set; }
        public string Endereco { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
    }
    public class ListaPessoa02 : ListaPessoa01
    {
        public string TelComercial { get; set; }
        public string TelResid { get; set; }
        public string Celular1 { get; set; }
        public string Celular2 { get; set; }
    }
}
