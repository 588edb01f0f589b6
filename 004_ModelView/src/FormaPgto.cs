/*
 * Three payment-line shapes: FormaPgtoMV holds a code, name and amount; FormaPgtoMV02 adds
 * document, date, type codes and a deletion flag; FormaPgtoMV03 is similar, with a nullable date
 * and Opcaixa.
 */
using System;

namespace ModelView
{
    public class FormaPgtoMV
    {
        public int codigoVZC { get; set; }
        public string formaPgto { get; set; }
        public decimal valor { get; set; }
    }

    public class FormaPgtoMV02
    {
        public int SeqItem { get; set; }
        public string NumeroDoc { get; set; }
        public DateTime DataPgto { get; set; }
        public int CodFormaPgto { get; set; }
        public string FormaPgto { get; set; }
        public decimal Valor { get; set; }
        /// <summary>
        /// Nullable, so null, true and false are three distinct states.
        /// </summary>
        public bool? Excluido { get; set; }
        public int CodTipo { get; set; }
        public int CodSubTipo { get; set; }
    }
    public class FormaPgtoMV03
    {
        public int CodigoVZC { get; set; }
        public string FormaPgto { get; set; }
        public int CodFormaPgto { get; set; }
        /// <summary>
        /// Nullable here, unlike DataPgto in FormaPgtoMV02, which reads as DateTime.MinValue when
        /// unset.
        /// </summary>
        public DateTime? DataPgto { get; set; }
        public decimal Valor { get; set; }
        public bool? Excluido { get; set; }
        public string Opcaixa { get; set; }
    }
}
