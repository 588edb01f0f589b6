/*
 * Holds the header fields for a Pedido: code, operation and document types, the date, document
 * numbers, a cash operator, three people named as text, and the money totals.
 */
using System;

namespace ModelView
{
    public class PedidoCab
    {   

        public int Codigo { get; set; }
        public string tipoOP { get; set; }
        public string tipoNF { get; set; }
        public DateTime dataOP { get; set; }
        public int NumeroNFE { get; set; }
        public int NumeroDoc { get; set; }
        public string OpCaixa { get; set; }

        public string Vendedor { get; set; }
        public string Emitente { get; set; }
        public string Destinatario { get; set; }

        public decimal SubTotal { get; set; }
        public decimal Desconto { get; set; }
        public decimal ValorRecebido { get; set; }
        public decimal Troco { get; set; }
        /// <summary>
        /// Nullable, so besides true and false it can be null, which is its value until it is set.
        /// </summary>
        public bool? Excluido { get; set; }
    }
}
