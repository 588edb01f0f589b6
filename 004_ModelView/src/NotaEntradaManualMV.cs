/*
 * Models an incoming invoice (NFEntrada) with its items, instalments and totals, plus a separate
 * cheque record (Obtercheques). The Set* methods spread a percentage, or an amount turned into a
 * percentage of the products total, onto each item as a per-unit value, and the Totais getter
 * recomputes row 0 from the items on every read. Because the Set* methods read Totais themselves
 * when given an amount, each such call refreshes every total before the per-unit values change.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ModelView
{
        /// <summary>
        /// Cheque row with bank, branch, account, cheque number, amount, due date, note and an int
        /// status.
        /// </summary>
        public class Obtercheques
        {
            public int Codigo { get; set; }
            public string Cliente { get; set; }
            public string Titular { get; set; }
            public int Banco { get; set; }
            public string Agencia { get; set; }
            public string Conta { get; set; }
            public int Cheque { get; set; }
            public decimal Valor { get; set; }
            public DateTime Vencimento { get; set; }
            public string obs { get; set; }
            public int Status { get; set; }
        }
        public class NFEntrada
        {
            /// <summary>
            /// Starts with empty item and instalment lists and assigns Totais through its private
            /// setter: row 0, labelled R$, gets the computed totals, while row 1, labelled %, keeps
            /// its defaults because the getter only writes row 0. Totais must be set here, since
            /// the getter reads _Totais[0].
            /// </summary>
            public NFEntrada()
            {
                Produtos = new List<NFEntradaDet>();
                Totais = new List<TotaisNF>
               {
                    new TotaisNF { Label = "R$" , TotalProdutos = 0, TotalNF = 0, TotalIcmsST = 0 },
                    new TotaisNF { Label = "%" }
               };
                Duplicatas = new List<FormaPgtoMV02>();
            }

            public string ChaveAcesso { get; set; }
            public int CodigoFornecedor { get; set; }
            public int NumeroNota { get; set; }
            public FormaPgtoNFEnt FormaPgto { get; set; }
            public DateTime DataCompra { get; set; }
            public DateTime? DataEntrada { get; set; }

            public List<NFEntradaDet> Produtos { get; set; }
            public List<FormaPgtoMV02> Duplicatas { get; set; }

            /// <summary>
            /// Writes each item's ValorUnitDescTrib as CustoTrib × percentual / 100, rounded to 2
            /// places. When Valor is positive it replaces percentual with Valor as a share of the
            /// products total (rounded to 16 places here, 2 in the sibling methods), so that total
            /// must be non-zero; e.g. Valor 50 on a 1000 total gives 5%, and an item costing 12.34
            /// gets 0.62 per unit. A Valor of 0 keeps the given percentual.
            /// </summary>
            public void SetDesconto(decimal percentual, decimal Valor = 0)
            {
                if (Produtos != null)
                {
                    if (Valor > 0) percentual = Math.Round(((Valor / Totais[0].TotalProdutos.Value) * 100), 16);

                    Produtos.ForEach(l => l.ValorUnitDescTrib = (Math.Round(((l.CustoTrib * percentual) / 100), 2)));
                }
            }

            /// <summary>
            /// Same scheme as SetDesconto for ValorUnitFreteTrib, except the derived percentage is
            /// rounded to 2 places, so 7 on a 300 total becomes 2.33%.
            /// </summary>
            public void SetFrete(decimal percentual, decimal Valor = 0)
            {
                if (Produtos != null)
                {
                    if (Valor > 0) percentual = Math.Round(((Valor / Totais[0].TotalProdutos.Value) * 100), 2);

                    Produtos.ForEach(l => l.ValorUnitFreteTrib = (Math.Round(((l.CustoTrib * percentual) / 100), 2)));
                }
            }

            /// <summary>
            /// Same scheme for ValorUnitSeguroTrib.
            /// </summary>
            public void SetSeguro(decimal percentual, decimal Valor = 0)
            {
                if (Produtos != null)
                {
                    if (Valor > 0) percentual = Math.Round(((Valor / Totais[0].TotalProdutos.Value) * 100), 2);

                    Produtos.ForEach(l => l.ValorUnitSeguroTrib = (Math.Round(((l.CustoTrib * percentual) / 100), 2)));
                }
            }

            /// <summary>
            /// Same scheme for ValorUnitOutrasDTrib.
            /// </summary>
            public void SetOutrasD(decimal percentual, decimal Valor = 0)
            {
                if (Produtos != null)
                {
                    if (Valor > 0) percentual = Math.Round(((Valor / Totais[0].TotalProdutos.Value) * 100), 2);

                    Produtos.ForEach(l => l.ValorUnitOutrasDTrib = (Math.Round(((l.CustoTrib * percentual) / 100), 2)));
                }
            }

            /// <summary>
            /// Same scheme for ValorUnitIPITrib.
            /// </summary>
            public void SetIPI(decimal percentual, decimal Valor = 0)
            {
                if (Produtos != null)
                {
                    if (Valor > 0) percentual = Math.Round(((Valor / Totais[0].TotalProdutos.Value) * 100), 2);

                    Produtos.ForEach(l => l.ValorUnitIPITrib = (Math.Round(((l.CustoTrib * percentual) / 100), 2)));
                }
            }
            private List<TotaisNF> _Totais;
            /// <summary>
            /// Recomputes row 0 from the current items on every get: each per-unit value is
            /// multiplied by QtdTrib and summed, so an item with CustoTrib 10 and QtdTrib 3 adds 30
            /// to TotalProdutos.
            /// </summary>
            public List<TotaisNF> Totais
            {
                get
                {

                    _Totais[0].TotalProdutos = Produtos.Sum(l => l.CustoTrib * l.QtdTrib);
                    _Totais[0].TotalDesconto = Produtos.Sum(l => l.ValorUnitDescTrib * l.QtdTrib);
                    _Totais[0].TotalFrete = Produtos.Sum(l => l.ValorUnitFreteTrib * l.QtdTrib);
                    _Totais[0].TotalSeguro = Produtos.Sum(l => l.ValorUnitSeguroTrib * l.QtdTrib);
                    _Totais[0].TotalOutrasD = Produtos.Sum(l => l.ValorUnitOutrasDTrib * l.QtdTrib);
                    _Totais[0].TotalValorIpi = Produtos.Sum(l => l.ValorUnitIPITrib * l.QtdTrib);
                    decimal SomaValorIcmsST = 0;
                    // ICMS ST is read by reflection from a property named ValorIcmsSubstTrib on
                    // whatever object Entidades_Impostos holds; a null value counts as 0, and
                    // items with no tax object are skipped.
                    Produtos.ForEach(x =>
                    {
                        if (x.Entidades_Impostos != null)
                        {
                            var pi = x.Entidades_Impostos.GetType().GetProperty("ValorIcmsSubstTrib");
                            var pv = pi.GetValue(x.Entidades_Impostos) ?? 0m;

                            SomaValorIcmsST += (decimal)pv;
                        }
                    });
                    _Totais[0].TotalIcmsST = SomaValorIcmsST;
                    // Adds freight, insurance, other charges, IPI and ICMS ST to the products
                    // total and subtracts the discount: 1000 + 20 + 0 + 0 + 0 + 0 − 50 = 970.
                    _Totais[0].TotalNF = _Totais[0].TotalProdutos + _Totais[0].TotalFrete + _Totais[0].TotalSeguro + _Totais[0].TotalOutrasD + _Totais[0].TotalValorIpi + SomaValorIcmsST - _Totais[0].TotalDesconto;

                    return _Totais;
                }
                private set { _Totais = value; }
            }

            /// <summary>
            /// Payment mode; Avista is 0 and Prazo is 1 by declaration order.
            /// </summary>
            public enum FormaPgtoNFEnt
            {
                Avista, Prazo
            }
        }
    }
