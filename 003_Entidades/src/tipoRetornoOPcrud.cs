/*
 * Return form for a database operation: boolean, affected rows or scalar.
 */
namespace Entidades
{
    public enum tipoRetornoOPcrud
    {
        Booleano = 0,
        RegistrosAfetados = 1,
        ExecuteScalar = 2,
    }
}
