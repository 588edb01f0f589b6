/*
 * Label data for a product; everything is text except preco, so codBarra keeps leading zeros,
 * unlike the long CodBarra in EtiquetaBalancaVM.
 */
namespace ModelView
{
    public class EtiquetaCalcado01
    {
        public string numSKU { get; set; }
        public string codBarra { get; set; }
        public string nomeProd { get; set; }
        public string numProd { get; set; }
        public string corProd { get; set; }
        public string exp { get; set; }
        public string lote { get; set; }
        public string Ref { get; set; }
        public decimal preco { get; set; }
    }
}
