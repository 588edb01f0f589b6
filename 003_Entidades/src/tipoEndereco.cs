namespace Entidades
{
    public enum tipoEndereco
    {
        Todos = 0,
        Principal = 1,
        Entrega = 2,
        Correspondencia = 3,
        Trabalho = 4,
        Recado = 5,
    }
}
