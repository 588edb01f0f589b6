namespace Entidades
{
    public enum statusLocacao
    {
        Todos = 0,
        Agendado = 1,
        Aguardando = 2,
        Atendendo = 3,
        Concluido = 4,
        VendaFinalizada = 5,
        Ocupada = 6,
    }
}
