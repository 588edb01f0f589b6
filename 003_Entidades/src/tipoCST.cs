/*
 * Tax groups numbered 0 to 2: ICMS, IPI and PIS/COFINS.
 */
namespace Entidades
{
    public enum tipoCST
    {
        ICMS = 0,
        IPI = 1,
        PISCOFINS = 2
    }

}
