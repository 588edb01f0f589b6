/*
 * Code and name pair with the code held as a string, so codes can keep leading zeros.
 */
using System.ComponentModel.DataAnnotations;

namespace Entidades
{
    public class CstIPI
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
    }
}
