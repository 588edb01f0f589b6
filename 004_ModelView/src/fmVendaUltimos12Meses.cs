/*
 * One month row: Mes as text, cost, profit in percent and amount, sale and DifMesAnterior.
 */
namespace ModelView
{
    public class fmVendaUltimos12Meses
    {
        public string Mes { get; set; }
        public decimal Custo { get; set; }
        public decimal LucroPerc { get; set; }
        public decimal LucroReais { get; set; }
        public decimal Venda { get; set; }
        public decimal DifMesAnterior { get; set; }
    }
}
