/*
 * Account kinds; Receber is zero and therefore the default value.
 */
namespace Entidades
{
    public enum tipoConta
    {
        Receber = 0,
        ReceberAvulso = 1,
        Pagar = 2,
    }
}
