/*
 * Header row for an incoming invoice list: selection flag, key, purchase date, number, supplier,
 * total and cancel flag.
 */
using System;

namespace ModelView
{
    public class NotaEntradaCabMV
    {
        public bool ItemSelecionado { get; set; }
        public int CodigoCab { get; set; }
        public DateTime DataCompra { get; set; }
        public int NumeroNota { get; set; }
        public string Fornecedor { get; set; }
        /// <summary>
        /// The four Object slots hold whatever image the view assigns; they start null.
        /// </summary>
        public Object imgProdutos { get; set; } = null;
        public Object imgDuplicatas { get; set; } = null;
        public decimal Total { get; set; }
        public Object imgImprimir { get; set; } = null;
        public Object imgEtiquetas { get; set; } = null;
        public bool Cancelado { get; set; } = false;

    }
}
