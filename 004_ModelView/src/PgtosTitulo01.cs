/*
 * Row holding a payment's code, date, form, value and user, a bool named X, and an Avista flag.
 */
using System;

namespace ModelView
{
    public class PgtosTitulo01
    {
        public int Codigo { get; set; }
        public DateTime DataPgto { get; set; }
        public string FormaPgto { get; set; }   
        public decimal Valor { get; set; }
      
        public string Usuario { get; set; }
        public bool X { get; set; }
        public bool Avista { get; set; }
    }
}
