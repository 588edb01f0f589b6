/*
 * Incoming invoice summary: cost, mLucro, vLucro, sale value and the count of notes.
 */
namespace ModelView
{
    public class fmNfEntrada
    {
        public decimal Custo { get; set; }
        public decimal mLucro { get; set; }
        public decimal vLucro { get; set; }
        public decimal pVenda { get; set; }
        public int QtdNotas { get; set; }
    }
}
