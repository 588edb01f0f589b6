/*
 * Bundles one order's parts (booking, table, header, item lines and payment entries) and derives
 * its totals from them. Item totals count only lines whose Cancelado is not true and whose
 * TipoSaida is "V"; TotalPago skips only payments whose Excluido is true. The constructor creates
 * every part except cliente, so the totals work on a new order without null checks. RestantePagar
 * subtracts payments from TotalItens, not from SubTotal.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Entidades.Complex
{
    public class Pedido
    {
        public Pedido()
        {
            agenda = new VendasLocacao();
            comanda = new Mesas();
            cab = new VendasCab();
            det = new List<VendasDet>();
            formasPgto = new List<Vendasz_Crediario>();
        }
        public VendasLocacao agenda { get; set; }
        public Mesas comanda { get; set; }
        public Pessoas cliente { get; set; }
        public VendasCab cab { get; set; }
        public List<VendasDet> det { get; set; }
        public List<Vendasz_Crediario> formasPgto { get; set; }

        public decimal SubTotal { 
            get {
                // Recomputes each line from its absolute quantity times its price, so a QtdCom of
                // -3 at 1.50 adds 4.50. The sum is rounded once, at the end.
                return Math.Round(det.Where(l => l.Cancelado != true && l.TipoSaida == "V").Sum(l => (Math.Abs(l.QtdCom) * l.Venda)),2);
            }
        }

        public decimal TotalItens { 
            get {
                // Sums the stored TotalItem values with no rounding, so this can differ from
                // SubTotal, which is rebuilt from quantity and price.
                return det.Where(l => l.Cancelado != true && l.TipoSaida == "V").Sum(l => l.TotalItem);
            }            
        }

        public decimal TotalAcrescimos { 
            get {
                return det.Where(l => l.Cancelado != true && l.TipoSaida == "V").Sum(l => l.Acrescimo);
            }            
        }

        public decimal TotalDescontos { 
            get {
                return det.Where(l => l.Cancelado != true && l.TipoSaida == "V").Sum(l => l.Desconto);
            }            
        }

        public decimal TotalPago {
            get {
                // Entries with Excluido null or false both count as paid.
                return formasPgto.Where(l => l.Excluido != true).Sum(l => l.Valor);
            }
        }

        public decimal ValorOpcional {
            get {
                // Ten percent of the subtotal: 123.45 gives 12.34 (12.345 rounds to even).
                return Math.Round(SubTotal*10/100,2);
            }
        }
        public decimal RestantePagar {
            get {
                // Goes negative when payments exceed the items: 100 in items with 120 paid gives
                // -20.
                return TotalItens - TotalPago;
            }
        }

    }
}
