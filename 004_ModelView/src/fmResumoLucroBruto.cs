/*
 * Profit summary holding cost, sale, expenses, and gross and net profit as both percentages and
 * amounts; none are derived from each other here.
 */
namespace ModelView
{
    public class fmResumoLucroBruto
    {
        public decimal TotalCusto { get; set; }
        public decimal LucroBrutoEmPorcentagem { get; set; }
        public decimal LucroBrutoEmReais { get; set; }
        public decimal TotalVenda { get; set; }
        public decimal Despesas { get; set; }
        public decimal LucroLiqEmPorcentagem { get; set; }
        public decimal LucroLiqEmReais { get; set; }
    }
}
