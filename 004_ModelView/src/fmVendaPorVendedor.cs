/*
 * Per seller: cost, mLucro, vLucro, sale and Comissao, each a plain stored decimal.
 */
namespace ModelView
{
    public class fmVendaPorVendedor
    {
        public string Vendedor { get; set; }
        public decimal Custo { get; set; }
        public decimal mLucro { get; set; }
        public decimal vLucro { get; set; }
        public decimal Venda { get; set; }
        public decimal Comissao { get; set; }
    }
}
