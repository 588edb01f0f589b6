/*
 * Product composition kinds numbered 1 to 4; zero has no member.
 */
namespace Entidades
{
    public enum tipoComposicaoProduto
    {
        MatPrima = 1,
        VendaCasada = 2,
        Similares = 3,
        Compativeis = 4,
    }
}
