/*
 * System mode: GERENCIAL at zero is the default, FISCAL is one.
 */
namespace Entidades
{
    public enum tipoSistema
    {
        GERENCIAL = 0,
        FISCAL = 1,
    }
}
