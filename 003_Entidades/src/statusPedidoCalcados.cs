/*
 * Order stages numbered 0 to 3, with Aguardando as the default zero.
 */
namespace Entidades
{
    public enum statusPedidoCalcados
    {
        Aguardando = 0,
        EmProducao = 1,
        Produzido = 2,
        EmTransporte = 3,
    }
}
