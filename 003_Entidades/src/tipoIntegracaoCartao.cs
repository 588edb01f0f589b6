/*
 * Card integration mode, 1 or 2; zero has no member.
 */
namespace Entidades
{
    public enum tipoIntegracaoCartao
    {
        //ECF   PED/NFCE
        TEF = 1,
        POS = 2,
    }
}
