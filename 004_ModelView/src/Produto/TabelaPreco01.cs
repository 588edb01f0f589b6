/*
 * Data holder for one price-table entry, pairing each amount with a minimum and checking neither.
 */
namespace ModelView.Produto
{
    public class TabelaPreco01
    {
        public int Codigo { get; set; }
        public string Tabela { get; set; }
        public decimal ML { get; set; }
        public decimal Valor { get; set; }
        public decimal MLMinima { get; set; }
        public decimal ValorMinimo { get; set; }
    }
}
