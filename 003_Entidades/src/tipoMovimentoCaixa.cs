namespace Entidades
{
    public enum tipoMovimentoCaixa
    {
        Sangria = 0,
        Suprimento = 1,
        Todos = 99,
    }
}
