/*
 * Save status for an order, with Indefinido at zero as the default.
 */
namespace Entidades
{
    public enum statusGravacaoPed
    {
        Indefinido = 0,
        TudoOK = 1,
        GravouCab = 2,
        GravouDet = 3,
    }
}
