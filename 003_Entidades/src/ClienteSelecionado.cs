/*
 * Three client choices, numbered 0 to 2: identified, head company, unidentified.
 */
namespace Entidades
{
    public enum ClienteSelecionado
    {
        Identificado=0,
        EmpresaMatriz=1,
        NaoIdentificado=2
    }
}
