/*
 * Additional product row with a bool named x, code, name, quantity and sale value.
 */
namespace ModelView
{
    public class mvProdAdicionais
    {
        public bool x { get; set; }
        public int Codigo { get; set; }
        public string Nome { get; set; }
        public decimal Qtd { get; set; }
        public decimal valorVenda { get; set; }
    }
}
