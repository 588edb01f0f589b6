/*
 * Single decimal returns total, the same type as fmRelatorio.TotalDevolucoes.
 */
namespace ModelView
{
    public class fmTotalDevolucoes
    {
        public decimal TotalDevolucao { get; set; }
    }
}
