/*
 * Tax regime codes 0 to 3, with zero meaning PessoaFisica.
 */
namespace Entidades
{
    public enum CodRegimeTributario
    {
        PessoaFisica = 0,
        Simples = 1,
        SimplesExcessoReceita = 2,
        Normal = 3,
    }
}
