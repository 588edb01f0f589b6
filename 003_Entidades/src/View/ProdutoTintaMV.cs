/*
 * Adds Cor and Linha strings to the ProdutosTinta fields.
 */
namespace Entidades.View
{
    public class ProdutoTintaMV : ProdutosTinta
    {
        public string Cor { get; set; }

        public string Linha { get; set; }
    }
}
