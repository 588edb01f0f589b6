/*
 * Row in which only Valor goes through SetProperty on a backing field; the codes and NomeProduto
 * are plain auto properties.
 */
namespace ModelView.Produto
{
    public class ListaTabPreco02 : NotifyBase
    {

        private decimal _valor;

        public int CodigoTBD { get; set; }
        public int CodigoProduto { get; set; }
        public int CodigoCabTabPreco { get; set; }
        public long CodBarra { get; set; }
        public string NomeProduto { get; set; }
        public decimal Valor { get { return _valor; }
            set { SetProperty<decimal>(ref _valor, value); }
        }
    }
}
