/*
 * Data holder for one row of a credit-and-return listing, carrying identifiers, amounts and an
 * issue date with no validation or calculation.
 */
using System;

namespace ModelView.PessoaMV
{
    public class ListaCreditoDevolucao
    {
        private int _codOperacaoVC;
        #region assessores
        public int CodigoCab { get; set; }
        /// <summary>
        /// Reads and writes the private field directly, so it behaves like an auto-property.
        /// </summary>
        public int CodigoOperacaoVC { get => _codOperacaoVC; set => _codOperacaoVC = value; }
        public string Tipo { get; set; }
        public decimal TotalNF { get; set; }
        public int NumeroCupom { get; set; }
        public DateTime DataEmissao { get; set; }
        public decimal ValorCredito { get; set; }
        public decimal Saldo { get; set; }
        #endregion
    }
}
