namespace Entidades
{
    /// <summary>
    /// Starts at 1, unlike tipoEmissao, where Entrada is 0.
    /// </summary>
    public enum tipoMovimentoES
    {
        //Indica operação de entrada
        Entrada = 1,
        //Indica operação de saída de estoque;
        Saida = 2,
        Transferencia = 3,
        Outro = 4
    }
}
