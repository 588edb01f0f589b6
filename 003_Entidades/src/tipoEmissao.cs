/*
 * Issue direction: zero for Entrada, one for Saida.
 */
namespace Entidades
{
    public enum tipoEmissao
    {
        Entrada = 0,
        Saida = 1
    }
}
