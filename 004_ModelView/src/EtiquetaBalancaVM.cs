/*
 * Scale label values; CodBarra is a long, so leading zeros are lost.
 */
namespace ModelView
{
    public class EtiquetaBalancaVM
    {
        public decimal valorTotal { get; set; }
        public decimal Qtde { get; set; }
        public long CodBarra { get; set; }
    }
}
