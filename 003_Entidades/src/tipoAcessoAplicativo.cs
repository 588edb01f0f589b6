/*
 * Application access kind, 1 to 3; zero has no member.
 */
namespace Entidades
{
    public enum tipoAcessoAplicativo
    {
        Interno = 1,
        Externo = 2,
        Outro = 3,
    }
}
