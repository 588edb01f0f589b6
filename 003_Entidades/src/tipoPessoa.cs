namespace Entidades
{
    // Esse enum DEVE SER CONFIRMADO PELA TABELA ANTES
    public enum tipoPessoa
    {
        Todos = 0,
        Cliente = 1,
        Fornecedor = 2,
        Transportadora = 3,
        Empregado = 4,
        RefProfissional = 5,
        RefPessoal = 6,
        DependentePessoa = 7,
        TitularCheque = 8,
    }
}
