/*
 * Operation kind; adds GERENCIAL at 1 to the 55, 65 and 0 that tipoNotaE also uses.
 */
namespace Entidades
{
    public enum tipoOperacao
    {
        GERENCIAL = 1,
        NFE = 55,
        NFCE = 65,
        OUTRO = 0,
    }
}
