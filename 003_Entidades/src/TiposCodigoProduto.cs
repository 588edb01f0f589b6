/*
 * Kinds of product code, 1 to 4; unlike tipoCodigoProduto, value 4 here is CodProduto.
 */
namespace Entidades
{
    public enum TiposCodigoProduto
    {
        CodBarra = 1,
        CodEmpresa = 2,
        CodFornecedor = 3,
        CodProduto = 4,
    }
}
