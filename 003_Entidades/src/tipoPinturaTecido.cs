/*
 * Fabric printing options numbered 1 to 17 in order; stored values rely on these explicit numbers.
 */
namespace Entidades
{
    public enum tipoPinturaTecido
    {
        SemPintura = 1,
        SublimacaoSimples = 2,
        SublimacaoSimples_Manga = 3,
        SublimacaoTotal_1Lado = 4,
        SublimacaoTotal_1LadoManga = 5,
        SublimacaoTotal_2Lado = 6,
        SublimacaoTotal_2Lado_Manga = 7,
        SublimacaoTotal_2Lado_ComSimples = 8,
        SublimacaoTotal_2Lado_ComSimples_Manga = 9,
        Sublimacao_Adicional_AltoRelevo_01Cor = 10,
        Sublimacao_Adicional_AltoRelevo_04Cores = 11,
        Sublimacao_Adicional_AltoRelevo_Cromia = 12,
        AltoRelevo_01Cor = 13,
        AltoRelevo_04Cor = 14,
        AltoRelevo_Cromia = 15,
        SilkScreen_01Cor = 16,
        SilkScreen_04Cor = 17,
        /// <summary>
        /// Numbered 87 rather than 18, so the values do not form one contiguous range; looping or
        /// range-checking 1 to 17 leaves this member out.
        /// </summary>
        SilkScreen_Cromia = 87,
    }
}
