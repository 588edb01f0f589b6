/*
 * Bill row with supplier, document, due and payment dates, amounts, status and type strings; the
 * dates are non-nullable, so an unset one reads as DateTime.MinValue.
 */
using System;

namespace ModelView
{
    public class Contas02VM
    {
        public int Codigo { get; set; }
        public string Fornecedor { get; set; }
        public string numeroDoc { get; set; }
        public DateTime dataVcto { get; set; }
        public DateTime dataPgto { get; set; }
        public decimal valorTitulo { get; set; }
        public decimal valorPagar { get; set; }
        public string Status { get; set; }
        public string Tipo { get; set; }
        public string subTipo { get; set; }


    }
}
