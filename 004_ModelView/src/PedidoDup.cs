/*
 * Entry linked to a Pedido header by CodigoCab, holding FormaPgto, dataPgto, valorTitulo and the
 * user's code and name.
 */
using System;

namespace ModelView
{
     public class PedidoDup
    {
        public int CodigoCab { get; set; }
        public string FormaPgto { get; set; }
        public DateTime dataPgto { get; set; }
        public decimal valorTitulo { get; set; }
        public int CodigoUsuario { get; set; }
        public string Usuario { get; set; }        
    }
}
