/*
 * Order status 1 to 3; zero, the default value, has no member.
 */
namespace Entidades
{
    public enum statusPedidoVendedor
    {
        Aguardando = 1,
        Atendendo = 2,
        Finalizado = 3,
    }
}
