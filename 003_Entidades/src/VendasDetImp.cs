/*
 * Stores one sale item's tax data: codes, rates, bases and amounts for ICMS, ST, IPI, PIS, COFINS
 * and FCP, plus a total tax value worked out from an NCM percentage. The parameterless constructor
 * leaves every field at its type default. The other constructor computes the total tax from the
 * item total and seeds fixed defaults. StringLength and Required limit the text codes.
 */
#region

using System;
using System.ComponentModel.DataAnnotations;

#endregion

namespace Entidades
{
    public class VendasDetImp
    {
        public VendasDetImp()
        {
        }

        /// <summary>
        /// Rejects a zero total unless IgnorarValorZero is true. Negative totals are accepted.
        /// </summary>
        public VendasDetImp(decimal totalItem, decimal NcmIncidente, bool IgnorarValorZero = false)
        {
            if (!IgnorarValorZero)
                if (totalItem == 0)
                    throw new Exception("Total do item não pode ser nulo");
            // A total of 150.00 with NcmIncidente 13.45 gives 20.175, which rounds half to even to
            // 20.18.
            ValorTotTributo = Math.Round(totalItem*NcmIncidente/100, 2);

            // Seeds origin "0", both base modes "3", and zero IPI, PIS base and ST values.
            // AliqICMS, ValorIcms, the CSTs and the other fields stay at their type defaults.
            Origem = "0";
            ValorBCIpi = 0;
            ValorIpi = 0;
            ModBCIcms = "3";
            PercRedBCIcms = 0;
            ModBCST = "3";
            ValorBCPis = 0;
            PercMVASubstTrib = 0;
            AliqIcmsSubstTrib = 0;
            ValorBCSubstTrib = 0;
            ValorIcmsSubstTrib = 0;
        }

        [Key]
        public int Codigo { get; set; }

        public int CodigoCab { get; set; }
        public int SeqItem { get; set; }

        public decimal AliqICMS { get; set; } //ICMS(N12 ou N13)
        public decimal AliqIpi { get; set; } //pIPI(O13) e vIPI(O14)
        public decimal AliqPis { get; set; } //pPIS – Alíquota do PIS(Q09) e vPIS – Valor do PIS(Q10)
        public decimal AliqCofins { get; set; } //pCOFINS – Alíquota da COFINS(S11) e vCOFINS – Valor da COFINS(S12)
        [StringLength(3)] public string CstICMS { get; set; }
        [StringLength(3)] public string CstIpi { get; set; }
        [StringLength(8)] public string NCM { get; set; }
        [StringLength(8)] public string CEST { get; set; }
        [StringLength(4)] public string CFOP { get; set; }
        /// <summary>
        /// The parameterless constructor leaves this null, which fails a Required check until it is
        /// set.
        /// </summary>
        [Required] [StringLength(3)] public string Origem { get; set; }
        [StringLength(3)] public string ModBCIcms { get; set; }
        public decimal PercRedBCIcms { get; set; }
        public decimal ValorBCIcms { get; set; }
        public decimal ValorIcms { get; set; }
        [StringLength(3)] public string ModBCST { get; set; }
        public decimal PercMVASubstTrib { get; set; }
        public decimal AliqIcmsSubstTrib { get; set; }
        public decimal ValorBCSubstTrib { get; set; }
        public decimal ValorIcmsSubstTrib { get; set; }
        public decimal ValorBCIpi { get; set; }
        public decimal ValorIpi { get; set; }
        public decimal ValorBCPis { get; set; }
        public decimal ValorPis { get; set; }
        public decimal ValorBCCofins { get; set; }
        public decimal ValorCofins { get; set; }
        [StringLength(3)] public string CstPis { get; set; }
        [StringLength(3)] public string CstCofins { get; set; }
        /// <summary>
        /// Filled by the parameterized constructor. The parameterless one leaves it at zero.
        /// </summary>
        public decimal ValorTotTributo { get; set; }
        public string cEnqIPI { get; set; }
        public decimal? vBCFCP { get; set; } //vBCFCP
        public decimal? pFCP { get; set; } //pFCP
        public decimal? vFCP { get; set; } //vFCP
        public decimal? vBCFCPST { get; set; } //vBCFCP ST
        public decimal? pFCPST { get; set; } //pFCP ST
        public decimal? vFCPST { get; set; } //vFCPST

        [Field(NotFieldTable = true)]
        public string NomeProduto { get; set; }
    }
}
