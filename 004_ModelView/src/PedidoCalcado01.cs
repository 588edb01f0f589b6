/*
 * Two plain classes: a PedidoCalcado01 header that holds Cliente and DadosEmpresa as Pessoa
 * objects and a list of itensPedCalcado01 lines, and the line class itself.
 */
using System;
using System.Collections.Generic;

namespace ModelView
{
    public class PedidoCalcado01
    {
        public int NumeroPedido { get; set; }
        public string nomeVendedor { get; set; }
        public DateTime DataPedido { get; set; }
        public string FormaPgto { get; set; }
        public string Carimbo { get; set; }
        public Pessoa Cliente { get; set; }
        public Pessoa DadosEmpresa { get; set; }
        /// <summary>
        /// Not created by the class, so it stays null until a caller assigns a list.
        /// </summary>
        public List<itensPedCalcado01> ItensPedido { get; set; }
    }

    public class itensPedCalcado01
    {
        public int NR { get; set; }
        public int Ref { get; set; }
        public int T34 { get; set; }
        public int T35 { get; set; }
        public int T36 { get; set; }
        public int T37 { get; set; }
        public int T38 { get; set; }
        public int T39 { get; set; }
        public int T40 { get; set; }
        public int T41 { get; set; }
        public string Obs { get; set; }
        /// <summary>
        /// Pares, Unit and Total are stored on their own; nothing here keeps Pares equal to the sum
        /// of T34 through T41, or Total equal to Pares times Unit.
        /// </summary>
        public int Pares { get; set; }
        public string Descricao { get; set; }
        public decimal Unit { get; set; }
        public decimal Total { get; set; }
    }
}
