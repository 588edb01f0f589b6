/*
 * Plain row with a selection flag, product code and name, AliqIcms, CstIcms and the CFOPin and
 * CFOPout codes.
 */
namespace ModelView.Produto
{
    public class ProdutoICMS01
    {
        public bool ItemSelecionado { get; set; }
        public int CodigoProduto { get; set; }
        public string Nome { get; set; }
        public decimal AliqIcms { get; set; }
        public string  CstIcms { get; set; }
        public string CFOPin { get; set; }
        public string CFOPout { get; set; }
    }
}
