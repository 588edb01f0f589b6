#pragma warning disable 1591

namespace GalvaVan
{
    public enum Operators
    {
        Indefinido = 0,
        MaiorQue = 1,
        MenorQue = 2,
        Igual = 3,
        ContainsString = 4
    }
}
#pragma warning restore 1591
