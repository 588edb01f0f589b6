/*
 * Regions of Brazil numbered 0 to 4, with 5 reserved for Indefinido.
 */
namespace Entidades
{
    public enum RegioesBrasil
    {
        Norte = 0,
        Nordeste = 1,
        Centroeste = 2,
        Sul = 3,
        Sudeste = 4,
        Indefinido = 5,
    }
}
