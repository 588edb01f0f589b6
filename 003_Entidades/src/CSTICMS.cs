/*
 * Entry type used as the lookup item in CFOP. CodigoCST is marked NotFieldTable, so
 * Field.GetFields leaves it out.
 */
using System.ComponentModel.DataAnnotations;

namespace Entidades
{
    public class CSTIcms
    {
        public int Codigo { get; set; }
        [Field(NotFieldTable = true)]
        public string CodigoCST { get; set; }
        public string Nome { get; set; }
        public string Explicacao { get; set; }
        public int CodRegimeTribut { get; set; }
    }
}
