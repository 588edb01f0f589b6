namespace Entidades
{
    /// <summary>
    /// The numbers 0 to 2 follow the payment indicator of the electronic invoice, so they must not
    /// change.
    /// </summary>
    public enum FormaPgtoNFE
    {
        //Indica pagamento à vista, exceto pagamento instantâneo de arranjos aceitos.
        Avista = 0,
        //Indica pagamento à prazo, a comercialização de serviço e a locação de bem ou cessão de direitos não caracterizados como venda, hipóteses em que não se exige o preenchimento das informações relativas ao pagamento.
        Prazo = 1,
        //Indica pagamento diferente das opções acima, a Operação sem Pagamento deve ser identificado com a opção “Outros”.
        Outros = 2,
    }
}
