namespace Entidades
{
    /// <summary>
    /// Starts at 1, so a default zero matches no delivery status.
    /// </summary>
    public enum statusPedidoDelivery
    {
        //FOI USADO NA POSIÇÃO DO GRID: GRID_PRODUCAO
        Fila = 1,
        Produzindo = 2,
        SaiuEntrega = 3,
        EntregueAoCliente = 4,
        Finalizado = 5
    }
}
