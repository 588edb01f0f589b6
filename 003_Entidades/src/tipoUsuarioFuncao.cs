namespace Entidades
{
    public enum tipoUsuarioFuncao
    {
        Todos = 0,
        Admin = 1,
        Caixa = 2,
        Vendedor = 3,
    }
}
