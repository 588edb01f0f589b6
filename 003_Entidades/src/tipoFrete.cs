/*
 * Freight kinds 0 to 2, plus 9 for SemFrete.
 */
namespace Entidades
{
    public enum tipoFrete
    {
        Emitente = 0,
        Destinatario = 1,
        Terceiros = 2,
        SemFrete = 9
    }
}
