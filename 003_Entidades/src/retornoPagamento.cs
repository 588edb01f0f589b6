/*
 * Result codes for a payment operation; zero, the default value, is ErroVZC rather than TudoOK.
 */
namespace Entidades
{

    public enum retornoPagamento
    {
        ErroVZC = 0,
        ErroContasUpdate = 1,
        ErroContasInsert = 2,
        TudoOK = 3,
        NaoEncontrouParcela = 4,
        CaixaFechado = 5,
        SemCodigoTransacao = 6
    }
}
