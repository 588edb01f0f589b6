/*
 * Collects one report's results: lists per day, payment method, month, seller and account type,
 * plus single summary objects for sales, incoming invoices, receivables and profit, all set from
 * outside.
 */
using System.Collections.Generic;

namespace ModelView
{
    public class fmRelatorio
    {
        public List<fmVendaPorDia> VendasPorDia { get; set; }
        public fmVendaPorCusto Vendas { get; set; }
        public List<fmVendaFormaPgto> VendasPorFP { get; set; }
        public List<fmVendaUltimos12Meses> VendaUltimosMeses { get; set; }
        public List<fmVendaPorVendedor> VendasPorVendedor { get; set; }
        public List<fmClientesNotas> VendasPorVendedorEmQtd { get; set; }
        /// <summary>
        /// Stored as decimals, whereas fmCancelamentos and fmOutrasSaidas carry their totals as
        /// int.
        /// </summary>
        public decimal TotalDevolucoes { get; set; }
        public decimal TotalCancelamentos { get; set; }
        public decimal TotalOutrasSaidas { get; set; }
        public fmNfEntrada TotaisNFEntrada { get; set; }
        public fmNotasReceber TotaisContasReceber { get; set; }
        public List<fmContasPagarPorTipo> ContasPagarPorTipo { get; set; }
        public List<fmContasPagaPorSubTipo> ContasPagarPorSubTipo { get; set; }
        public fmResumoLucroBruto TotaisResumo { get; set; }
    }
}
