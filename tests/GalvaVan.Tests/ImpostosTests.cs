/*
 * Checks the tax helpers against worked values, with no device or server involved. It covers which
 * ICMS CSTs a CFOP offers for each regime, the interstate ICMS rate between states, the adjusted
 * MVA and ICMS ST, and how a purchase item derives its IPI rate, totals and taxed quantity from
 * its conversion factor.
 */
using System.Collections.Generic;
using System.Linq;
using Entidades;
using Entidades.NFE;
using ModelView;
using Xunit;

namespace GalvaVan.Tests
{
    /// <summary>
    /// The tax rules (CST by regime, interstate ICMS, MVA and ST) and the purchase item's costs.
    /// </summary>
    public class ImpostosTests
    {
        [Fact]
        public void CFOP_InicializaCst_ListaSoOsCodigosPermitidos()
        {
            // A nine-code CST table mixing two- and three-digit codes, so each call below shows
            // which of them the regime lets through.
            var tabela = new[] { 0, 10, 40, 101, 102, 103, 300, 400, 500 }.Select(c => new CSTIcms { Codigo = c }).ToList();
            var cfop = new CFOP();

            // With regime 3 the listed codes choose the CSTs. The table count stays 9 afterwards,
            // so the source list is not trimmed.
            cfop.InicializaCst(tabela, 3, "00, 40");
            Assert.Equal(new[] { 0, 40 }, cfop.ListaCst.Select(c => c.Codigo));
            Assert.Equal(9, tabela.Count);

            // With regime 1 the result is 102, 103, 300 and 400, whatever the list says. 101, 500
            // and the two-digit codes are left out.
            cfop.InicializaCst(tabela, 1, "40");
            Assert.Equal(new[] { 102, 103, 300, 400 }, cfop.ListaCst.Select(c => c.Codigo));
        }

        [Fact]
        public void ICMS_SulESudesteEntreSi_Doze()
        {
            var icms = new ICMS();
            Assert.Equal(12, icms.obterAliquotaInterEstadual("PR", "SP"));
            Assert.Equal(12, icms.obterAliquotaInterEstadual("SP", "RS"));
            Assert.Equal(7, icms.obterAliquotaInterEstadual("SP", "BA"));
        }

        [Fact]
        public void CalculosNFE_MvaAjustadaEIcmsST()
        {
            var calculos = new CalculosNFE();
            // The expected value agrees with 1.40 × (1 − 0.12) / (1 − 0.18) − 1 ≈ 0.5024, that is
            // 50.24.
            Assert.Equal(50.24m, calculos.obterMVA_Ajustada(40, 12, 18));
            // The expected value agrees with 18% of 140, which is 25.20, less the 10 already paid,
            // giving 15.20.
            Assert.Equal(15.20m, calculos.obterValorIcms_ST(140, 18, 10));
        }

        [Fact]
        public void NFEntradaDet_IpiPorCaixaEQuantidadeZero()
        {
            var item = new NFEntradaDet();
            item.FatorConversao = 12;
            item.CustoCom = 12;

            item.ValorUnitIPI = 0.78m;
            // The rate is 0.78 of IPI over a unit cost of 12: 0.78 / 12 = 0.065, that is 6.5%.
            Assert.Equal(6.5m, item.AliqIpi);

            item.QtdCom = 0;
            Assert.Equal(0, item.TotalProduto);
            Assert.Equal(0, item.ValorBCProduto);
            item.QtdCom = 2;
            // The taxed quantity is 2 × the factor 12.
            Assert.Equal(24, item.QtdTrib);
        }
    }
}
