/*
 * Product family names, with Indefinido at zero as the default.
 */
namespace Entidades
{
    public enum nomeFamilia
    {
        Indefinido = 0,
        Pizza = 1,
        Lasanha = 2,
        Sorvete = 3,
    }
}
