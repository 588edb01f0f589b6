/*
 * Invoice model numbers: 55 for NF-e and 65 for NFC-e.
 */
namespace Entidades
{
    public enum modeloNFE
    {
        nfE = 55,
        nfCE = 65,
    }
}
