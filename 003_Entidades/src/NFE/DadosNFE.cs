/*
 * Carries an issued invoice's identifiers: issuer CNPJ, authorization protocol, access key, model
 * and number.
 */
namespace Entidades.NFE
{
    public class DadosNFE
    {
        public string CNPJEmissor { get; set; }
        public string NumProtAut { get; set; }
        public string ChaveAcesso { get; set; }
        public string ModeloNF { get; set; }
        public int NumeroNotaE { get; set; }
    }
}
