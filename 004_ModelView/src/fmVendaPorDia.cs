/*
 * One day's date with its decimal sales value.
 */
using System;

namespace ModelView
{
    public class fmVendaPorDia
    {
        public DateTime Dia { get; set; }
        public decimal Valor { get; set; }
    }
}
