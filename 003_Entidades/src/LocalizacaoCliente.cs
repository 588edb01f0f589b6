/*
 * Where a client is relative to the UF; zero means Indeterminado.
 */
namespace Entidades
{
    public enum LocalizacaoCliente
    {
        Indeterminado = 0,
        DentroUF = 1,
        ForaUF = 2,
    }
}
