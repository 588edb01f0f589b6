/*
 * Same grouping as Pedido, but with PedidoDet02 lines and an extra Clientes list that the
 * constructor leaves null.
 */
using System.Collections.Generic;

namespace ModelView
{
    public class Pedido02
    {
        public Pedido02()
        {
            cab = new PedidoCab();
            itens = new List<PedidoDet02>();
            duplicatas = new List<PedidoDup>();
        }

        public PedidoCab cab { get; set; }
        public List<PedidoDet02> itens { get; set; }
        public List<PedidoDup> duplicatas { get; set; }
        public List<Pessoa> Clientes { get; set; }
    }
}
