/*
 * Row whose two CFOP strings and two bool flags are set through SetProperty on backing fields,
 * while Codigo, NomeProduto, CodigoProduto and Excluido are plain auto properties that call
 * nothing when set.
 */
namespace ModelView.Produto
{
    public class ProdutoCFOP_01MV : NotifyBase
    {
        private string _cfopDentro;
        private string _cfopFora;
        private bool _itemIndustria;
        private bool _itemSelecionado;

        public int Codigo { get; set; }
        public string NomeProduto { get; set; }
        public int CodigoProduto { get; set; }

        public string CFOP_dentro { get { return _cfopDentro; } set { SetProperty<string>(ref _cfopDentro, value); } }
        public string CFOP_fora { get { return _cfopFora; } set { SetProperty<string>(ref _cfopFora, value); } }
        public bool ItemIndustria { get { return _itemIndustria; } set { SetProperty<bool>(ref _itemIndustria, value); } }
        public bool ItemSelecionado { get { return _itemSelecionado; } set { SetProperty<bool>(ref _itemSelecionado, value); } }
        public bool Excluido { get; set; }
    }
}
