/*
 * Sales summary with cost, Lucro, sale, ValorLucro and PercMesAnterior, all stored rather than
 * computed.
 */
namespace ModelView
{
    public class fmVendaPorCusto
    {
        public decimal Custo { get; set; }
        public decimal Lucro { get; set; }
        public decimal Venda { get; set; }
        public decimal ValorLucro { get; set; }
        public decimal PercMesAnterior { get; set; }
    }
}
