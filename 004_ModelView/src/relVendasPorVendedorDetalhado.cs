/*
 * Summary per Vendedor with counts and totals, plus FormasPgto and Itens lists that the
 * constructor creates empty so rows can be added at once. Totals are stored and not summed from
 * Itens.
 */
using System.Collections.Generic;

namespace ModelView
{
    public class relVendasPorVendedorDetalhado
    {
        public relVendasPorVendedorDetalhado()
        {
            FormasPgto = new List<FormaPgtoMV>();
            Itens = new List<PedidoDetPorCliente>();
        }
        public string Vendedor { get; set; }
        public int QtdNotas { get; set; }
        public int QtdClientes { get; set; }
        public decimal TotalVenda { get; set; }
        public decimal TotalComissao { get; set; }
        public List<FormaPgtoMV> FormasPgto { get; set; }
        public List<PedidoDetPorCliente> Itens { get; set; }

    }
}
