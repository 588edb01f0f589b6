/*
 * ICMS rate, reduction, CFOP and CST for an item; sealed, so no subclasses.
 */
namespace ModelView
{
    public sealed class ImpostosItem
    {
        public int IdIcms { get; set; }
        public string Cfop { get; set; }
        public string Cst { get; set; }
        public decimal AliqICMS { get; set; }
        public decimal RedBCI { get; set; }
    }
}
