/*
 * Flat row pairing a product and a client with a timestamp, a quantity and a value.
 */
using System;

namespace ModelView
{
    public class PedidoDetPorCliente
    {
        public int CodigoProduto { get; set; }
        public string Produto { get; set; }
        public DateTime Agora { get; set; }
        public string Cliente { get; set; }
        public decimal QtdCom { get; set; }
        public decimal Valor { get; set; }
    }
}
