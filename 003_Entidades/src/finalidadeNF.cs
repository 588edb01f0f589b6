/*
 * Invoice purpose codes numbered 1 to 4; zero, the default, has no member.
 */
namespace Entidades
{
    public enum finalidadeNF
    {
        NFe_normal = 1,
        NFe_complementar = 2,
        NFe_deAjuste = 3,
        NFe_Devolucao_Retorno = 4,

    }
}
