/*
 * Flat listing row similar to PedidoCab01, but with a CNPJ field, a single Cidade, and a Status
 * held as a string rather than an int code.
 */
using System;

namespace ModelView
{
    public class PedidoCab02
    {
        public int Codigo { get; set; }
        public bool X { get; set; }
        public int NumPedido { get; set; }
        public DateTime Data { get; set; }
        public string Cliente { get; set; }
        public string CNPJ { get; set; }
        public string Cidade { get; set; }
        public bool VendaPrazo { get; set; }
        public decimal Total { get; set; }
        public string Vendedor { get; set; }
        public string Status { get; set; }
    }
}
