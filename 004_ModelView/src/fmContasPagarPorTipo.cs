/*
 * Paid, open and interest amounts grouped under one account type name.
 */
namespace ModelView
{
    public class fmContasPagarPorTipo
    {
        public string TipoConta { get; set; }
        public decimal TotalPago { get; set; }
        public decimal EmAberto { get; set; }
        public decimal Juros { get; set; }
    }
}
