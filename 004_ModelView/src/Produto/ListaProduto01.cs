/*
 * Flat product listing row with code, CodBarra as a long, name, CodEmpresa, stock, sale and cost
 * values, Marca, Familia and NCM.
 */
namespace ModelView.Produto
{
    public class ListaProduto01
    {
        public int Codigo { get; set; }
        public long CodBarra { get; set; }
        public string Produto { get; set; }
        public string CodEmpresa { get; set; }
        public decimal Estoque { get; set; }
        public decimal ValorVenda { get; set; }
        public string Marca { get; set; }
        public string Familia { get; set; }
        public decimal ValorCusto { get; set; }
        public string NCM { get; set; }

    }
}
