/*
 * Stock balance row; TotalCusto and TotalVenda are stored values, not computed here from Qtde
 * times Custo or Venda.
 */
namespace ModelView
{
    public class BalancoEstoque
    {
        public int CodigoVD { get; set; }
        public string CodProduto { get; set; }
        public string Produto { get; set; }
        public decimal Qtde { get; set; }
        public decimal Custo { get; set; }
        public decimal Venda { get; set; }
        public decimal TotalCusto { get; set; }
        public decimal TotalVenda { get; set; }
    }
}
