/*
 * Paid and open amounts grouped under one account subtype name.
 */
namespace ModelView
{
    public class fmContasPagaPorSubTipo
    {
        public string SubTipoConta { get; set; }
        public decimal TotalPago { get; set; }
        public decimal EmAberto { get; set; }
    }
}
