/*
 * Computes ICMS and ICMS-ST tax bases and amounts for an invoice item, rounding every result to
 * two decimals. Each per-unit amount is multiplied by the quantity and rounded on its own before
 * the parts are summed. The class holds no state and both constructors do nothing, so its methods
 * can be called in any order. obterBC_ST takes an MVA percentage of the kind obterMVA_Ajustada
 * returns.
 */
#region

using System;

#endregion

namespace Entidades.NFE
{
    public class CalculosNFE
    {
        public CalculosNFE()
        {
        }

        public CalculosNFE(VendasDet item)
        {
        }


        public decimal obterBC(decimal valorProdUnit, decimal Qtde, decimal DescontoUnit, decimal OutrasDUnit,
            decimal FreteUnit, decimal SeguroUnit)
        {
            // Rounding each product separately can change the sum: 10.005 × 3 = 30.015 becomes
            // 30.02 under the default round-half-to-even.
            return Math.Round(
                Math.Round(valorProdUnit*Qtde, 2) +
                Math.Round(DescontoUnit*Qtde, 2) +
                Math.Round(OutrasDUnit*Qtde, 2) +
                Math.Round(FreteUnit*Qtde, 2) +
                Math.Round(SeguroUnit*Qtde, 2), 2);
        }

        public decimal obterBC_ST(decimal valorProdUnit, decimal Qtde, decimal valorIpiUnit, decimal percMVA,
            decimal DescontoUnit, decimal OutrasDUnit,
            decimal FreteUnit, decimal SeguroUnit)
        {
            var total = Math.Round(valorProdUnit*Qtde, 2) +
                        Math.Round(valorIpiUnit*Qtde, 2) +
                        Math.Round(DescontoUnit*Qtde, 2) +
                        Math.Round(OutrasDUnit*Qtde, 2) +
                        Math.Round(FreteUnit*Qtde, 2) +
                        Math.Round(SeguroUnit*Qtde, 2);

            // With an MVA of 40 and a sum of 100, the base becomes 140. A zero or negative MVA
            // leaves the sum unchanged.
            if (percMVA > 0)
                total = total*(1 + percMVA/100);

            return Math.Round(total, 2);
        }

        /// <summary>
        /// Subtracts the issuer's ICMS after applying the destination rate, so the result can go
        /// negative.
        /// </summary>
        public decimal obterValorIcms_ST(decimal valorBC_ST, decimal AliqInternaDestina, decimal ValorIcmsEmitente)
        {
            // Deducts the issuer's own ICMS. 140 at 18% minus 10 gives 15.20.
            return Math.Round(valorBC_ST*(AliqInternaDestina/100) - ValorIcmsEmitente, 2);
        }

        /// <summary>
        /// Adjusted MVA as a percentage. 40, 12 and 18 give (1.4×0.88/0.82 - 1)×100 = 50.24. An
        /// interstate rate of 100 divides by zero.
        /// </summary>
        public decimal obterMVA_Ajustada(decimal percMVA, decimal aliqInterEmit, decimal aliqInterDest)
        {
            return Math.Round(((1 + percMVA/100)*(1 - aliqInterEmit/100)/(1 - aliqInterDest/100) - 1)*100, 2);
        }

        /// <summary>
        /// Cuts the base by a percentage: 200 at 25 gives 150, and 100 gives zero.
        /// </summary>
        public decimal obterBC_Reduzida(decimal valorBC, decimal percRedBC)
        {
            return Math.Round(valorBC - valorBC*percRedBC/100, 2);
        }

        /// <summary>
        /// Same reduction applied to the ST base: 140 at 10 gives 126.
        /// </summary>
        public decimal obterBC_ST_Reduzida(decimal valorBC_ST, decimal percRedBC)
        {
            return Math.Round(valorBC_ST - valorBC_ST*percRedBC/100, 2);
        }
    }
}
