/*
 * Row of totals under a Label; TotalProdutos, TotalIcmsST and TotalNF are nullable, while the
 * other totals default to zero.
 */
namespace ModelView
{
    public class TotaisNF
    {
        public string Label { get; set; }
        public decimal? TotalProdutos { get; set; }
        public decimal TotalFrete { get; set; }
        public decimal TotalSeguro { get; set; }
        public decimal TotalDesconto { get; set; }
        public decimal TotalValorIpi { get; set; }
        public decimal TotalOutrasD { get; set; }
        public decimal? TotalIcmsST { get; set; }
        public decimal? TotalNF { get; set; }
    }
}
