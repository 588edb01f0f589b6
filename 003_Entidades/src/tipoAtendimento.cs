namespace Entidades
{
    //DEVE SER DECLARADO NA ORDEM QUE SE ENCONTRA NA TABELA(confirmado)
    // essa classe existe para device com os seus itens do restaurante
    public enum tipoAtendimento
    {
        Mesa = 0,
        Delivery = 1,
        Balcao = 2,
        Todos = 3,
    }
}
