/*
 * Invoice kind by model number, 55 or 65, with OUTRO at zero.
 */
namespace Entidades
{
    public enum tipoNotaE
    {
        NFE = 55,
        NFCE = 65,
        OUTRO = 0,
    }

}
