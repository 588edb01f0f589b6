/*
 * Editable product row with an ItemSelecionado flag, codes and names for Familia, Categoria and
 * Marca, a CodTBD code, Custo and Venda values, and a RegistroAlterado flag that this class never
 * sets itself.
 */
namespace ModelView.Produto
{
    public class ListaProduto02
    {
        public bool ItemSelecionado { get; set; }
        public int CodProd { get; set; }
        public long CodBarra { get; set; }
        public int CodFam { get; set; }
        public int CodCat { get; set; }
        public int CodMarca { get; set; }
        public int CodTBD { get; set; }
        public string Familia { get; set; }
        public string Categoria { get; set; }
        public string Marca { get; set; }
        public string Produto { get; set; }
        public decimal Custo { get; set; }
        public decimal Venda { get; set; }
        public bool RegistroAlterado { get; set; }



    }
}
