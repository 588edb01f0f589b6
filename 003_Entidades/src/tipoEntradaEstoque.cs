/*
 * Stock entry kinds; Compra, at zero, is the default value.
 */
namespace Entidades
{
    public enum tipoEntradaEstoque
    {
        Compra = 0,
        OrdemCompra = 1,
        LancarProducao = 2,
    }
}
