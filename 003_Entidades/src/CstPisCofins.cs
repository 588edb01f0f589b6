/*
 * Same code-and-name shape as CstIPI, with the code held as a string.
 */
namespace Entidades
{
    public class CstPisCofins
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
    }
}
