/*
 * Billing order status; the values skip 1, 2 and 5, so the explicit numbers matter.
 */
namespace Entidades
{
    public enum statusPedidoFaturamento
    {
        Aguardando = 0,
        EmTransporte = 3,
        EdicaoPedido = 4,
        Bloqueado = 6,
    }
}
