/*
 * Flat listing row holding a code, a bool named x, NumeroCupom, Cliente, Data, TotalPedido, a
 * VPrazo flag, Vendedor, Cidades, Bairro and a numeric status.
 */
using System;

namespace ModelView
{
    public class PedidoCab01
    {
        public int Codigo { get; set; }

        public bool x { get; set; }
        public int NumeroCupom { get; set; }
        public string Cliente { get; set; }
        public DateTime Data { get; set; }
        public decimal TotalPedido { get; set; }
        public bool VPrazo { get; set; }
        public string Vendedor { get; set; }
        public string Cidades { get; set; }
        public string Bairro { get; set; }
        /// <summary>
        /// The status is an int code; this class does not map it to any name.
        /// </summary>
        public int CodigoStatus { get; set; }



    }
}
