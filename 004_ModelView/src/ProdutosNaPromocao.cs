/*
 * Product row holding precoNormal and precoPromo side by side with a Promocao flag; nothing here
 * chooses between the two prices.
 */
namespace ModelView
{
    public class ProdutosNaPromocao
    {
        public int Codigo { get; set; }
        public string CodEmpresa { get; set; }
        public long CodBarra { get; set; }
        public string Produto { get; set; }
        public decimal precoNormal { get; set; }
        public decimal precoPromo { get; set; }
        public bool Promocao { get; set; }
    }
}
