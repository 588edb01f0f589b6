/*
 * Payment methods numbered 1 to 15 without gaps; a default or unknown zero casts to a value with
 * no member name.
 */
namespace Entidades
{
    public enum FormasPgtoEnum
    {
        Dinheiro = 1,
        CartaoCred = 2,
        Crediario = 3,
        Boleto = 4,
        Acrescimos = 5,
        CartaoDeb = 6,
        Cheque = 7,
        Cortesia = 8,
        CreditoDevolucao = 9,
        ValeAlimentacao = 10,
        ValeRefeicao = 11,
        ValePresente = 12,
        ValeCombustivel = 13,
        DepositoBancario = 14,
        SemPagamentoNFe = 15,
    }
}
