namespace Entidades
{
    //DEVE SER DECLARADO NA ORDEM QUE SE ENCONTRA NA TABELA(confirmado)
    // substitui o tipo atendimento restaurante 
    public enum tipoAtendimentoRestaurante
    {
        Mesa = 0,
        Delivery = 1,
        Balcao = 2,
        Senha = 3
    }
}
