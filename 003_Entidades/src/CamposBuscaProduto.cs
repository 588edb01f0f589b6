/*
 * Product search fields, numbered 0 to 9 from Nome through CodProduto.
 */
namespace Entidades
{
    public enum CamposBuscaProduto
    {
        Nome=0,
        CodEmpresa=1,
        CodBarra=2,
        Apelido=3,
        Marca=4,
        Familia=5,
        NCM=6,
        Valor=7,
        CodFornecedor=8,
        CodProduto=9 
    }
}
