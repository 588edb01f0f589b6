/*
 * Environment: 1 for Producao, 2 for Homologacao; zero has no member.
 */
namespace Entidades
{
    public enum tipoAmbiente
    {
        Producao = 1,
        Homologacao = 2

    }
}
