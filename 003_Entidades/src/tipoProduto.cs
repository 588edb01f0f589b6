namespace Entidades
{
    public enum tipoProduto
    {
        Todos = 0,
        MercRevenda = 1,
        MatPrima = 2,
        ItemSistema = 3,
        MercConsumo = 4,
        FabricacaoVenda = 5,
        VendaCasadaCombo = 6
    }
}
