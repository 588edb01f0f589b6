/*
 * Company line of business, 0 to 3, with Varejista as the default zero.
 */
namespace Entidades
{
    public enum ramoAtividadeEmpresa
    {
        Varejista = 00,
        Informatica = 1,
        Restaurante = 2,
        Hotel = 3,
    }
}
