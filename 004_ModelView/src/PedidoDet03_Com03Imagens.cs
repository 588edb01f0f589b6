/*
 * Item row whose OBS, Excluir and Mais members are typed object, so they can hold any value; Total
 * is stored apart from Venda and Qtd.
 */
namespace ModelView
{
    public class PedidoDet03_Com03Imagens
    {
        public int Codigo { get; set; }
        public long CodBarra { get; set; }
        public string Produto { get; set; }
        public decimal Venda { get; set; }
        public decimal Qtd { get; set; }
        public decimal Total { get; set; }
        public string Usuario { get; set; }
        public object OBS { get; set; }
        public object Excluir { get; set; }
        public object Mais { get; set; }
    }
}
