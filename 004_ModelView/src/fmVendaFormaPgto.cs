/*
 * Per payment method: cost, profit, sale and Participacao, all stored rather than computed.
 */
namespace ModelView
{
    public class fmVendaFormaPgto
    {
        public string FormaPgto { get; set; }
        public decimal Custo { get; set; }
        public decimal Lucro { get; set; }
        public decimal Venda { get; set; }
        public decimal Participacao { get; set; }
    }
}
