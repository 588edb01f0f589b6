namespace Entidades
{
    /// <summary>
    /// A default or empty search result maps to Outros (0), so success must be checked against
    /// TudoOK (1).
    /// </summary>
    public enum situacaoProduto
    {
        //0: retono from Buscar vazio // erro interno
        Outros = 0,
        //1: Encontrou
        TudoOK = 1,
        //2: Sem estoque
        SemEstoque = 2,
        //3: Erro ao buscar
        Erro = 3,
        //4: Valorh Venda Zerado
        ValorTotalZero = 4,
        //5: Sem Aliquota Icms
        SemAliqIcms = 5
    }
}
