/*
 * Account header row linking a person code and a header code to purchase date, last payment date,
 * document number, TotalTitulo and TotalPago.
 */
using System;

namespace ModelView
{
    public class Contas01VM
    {
        public int Codigo { get; set; }
        public int CodPessoaDestina { get; set; }
        public int CodigoCab { get; set; }
        public DateTime DataCompra { get; set; }
        public DateTime DataUltPgto { get; set; }
        public string NumeroDoc { get; set; }
        public decimal TotalTitulo { get; set; }
        public decimal TotalPago { get; set; }

    }
}
