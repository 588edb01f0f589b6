/*
 * Database connection mode; Hibrido is zero and therefore the default.
 */
namespace Entidades
{
    public enum tipoConexaoDB
    {
        Hibrido = 0,
        Online = 1,
        Local = 2,
    }
}
