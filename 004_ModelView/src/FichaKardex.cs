/*
 * Stock movement row: dates, operation type, document number, unit, quantity and saldoQtd, each
 * stored as given, with no balance calculated here.
 */
using System;

namespace ModelView
{
    public class FichaKardex
    {
        public int Codigo { get; set; }
        public DateTime Data { get; set; }
        public DateTime Agora { get; set; }
        public string tipoOperacao { get; set; }
        public int numDoc { get; set; }
        public string UnMed { get; set; }
        public decimal Qtd { get; set; }
        public decimal saldoQtd { get; set; }
        public string Vendedor { get; set; }
        public string OBS { get; set; }
    }
}
