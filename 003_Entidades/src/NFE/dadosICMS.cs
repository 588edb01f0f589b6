/*
 * Carries one item's ICMS data. CST, modBC, modBCST and orig are string codes; the rates, bases
 * and amounts are decimals covering the item's own ICMS, ST, retained ST and substitute values. It
 * only holds values and performs no calculation.
 */
#region


#endregion

namespace Entidades.NFE
{
    public class dadosICMS
    {
        public string CST { get; set; }
        public string modBC { get; set; }
        public string modBCST { get; set; }
        public string orig { get; set; }
        public decimal pICMS { get; set; }
        public decimal pRedBC { get; set; }
        public decimal vBC { get; set; }
        public decimal vICMS { get; set; }
        public decimal pICMSST { get; set; }
        public decimal vBCST { get; set; }
        public decimal vICMSST { get; set; }
        public decimal vBCSTRet { get; set; }
        public decimal pST { get; set; }
        public decimal vICMSSubstituto { get; set; }
        public decimal vICMSSTRet { get; set; }
        public decimal vBCSTDest { get; set; }
        public decimal vICMSSTDest { get; set; }
    }
}
