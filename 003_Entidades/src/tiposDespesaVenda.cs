/*
 * Sale expense kinds Frete, Seguro and Outras, numbered 0 to 2.
 */
namespace Entidades
{
    public enum tiposDespesaVenda
    {
        Frete = 0,
        Seguro = 1,
        Outras = 2,
    }
}
