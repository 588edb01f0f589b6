/*
 * Operation codes for sales and for stock or invoice movements, numbered 0 through 20 without
 * gaps; stored or compared values depend on these explicit numbers.
 */
namespace Entidades
{
    public enum CodOPVenda
    {
        /// <summary>
        /// Zero is the default value of an uninitialised field of this type.
        /// </summary>
        Aguardando = 0,
        VendaFinalizada = 1,
        SaidaManual = 2,
        ContasReceber = 3,
        Orcamento = 4,
        VendaAndamento = 5,
        VendaCancelada = 6,
        EntradaManual = 7,
        NFEntrada = 8,
        DevolucaoMercadoria = 9,
        PedidoMobile = 10,
        LancamentoProducao = 11,
        VendaAtivoImobilizado = 12,
        RemessaGarantia = 13,
        InutilizacaoNota = 14,
        NotaDenegada = 15,
        RemessaParaConserto = 16,
        EstornoNfeForaPrazoLegal = 17,
        NFeLivre = 18,
        NFeRetornoParaIndustrializacao = 19,
        CreditoNaCasa = 20,
    }
}
