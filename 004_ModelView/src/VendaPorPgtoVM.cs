/*
 * Row pairing a formaPgto with a valor and a dataVenda.
 */
using System;

namespace ModelView
{
   public class VendaPorPgtoVM
    {
        public string formaPgto { get; set; }
        public decimal valor { get; set; }
        public DateTime dataVenda { get; set; }
    }
}
