/*
 * Product code kinds 0 to 4; value 4 is CodFabrica here, not CodProduto.
 */
namespace Entidades
{
    public enum tipoCodigoProduto
    {
        Codigo = 0,
        CodBarra = 1,
        CodEmpresa = 2,
        CodFornecedor = 3,
        CodFabrica = 4,
    }
}
