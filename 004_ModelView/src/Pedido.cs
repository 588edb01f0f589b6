/*
 * Groups a PedidoCab header with lists of PedidoDet and PedidoDup, all created by the constructor
 * so none start null.
 */
using System.Collections.Generic;

namespace ModelView
{
    public class Pedido
    {
        public Pedido()
        {
            cab = new PedidoCab();
            itens = new List<PedidoDet>();
            duplicatas = new List<PedidoDup>();
        }

        public PedidoCab cab { get; set; }
        public List<PedidoDet> itens { get; set; }
        public List<PedidoDup> duplicatas { get; set; }

    }
}
