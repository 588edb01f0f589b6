/*
 * Bank record with a name and a bank code, keyed by Codigo.
 */
using System.ComponentModel.DataAnnotations;

namespace Entidades
{
    public class Bancos
    {
        [Field(IsPrimaryKey = true)]
        [Key]
        public int Codigo { get; set; }

        public string Nome { get; set; }

        public string CodigoBanco {get;set;}
    }
}
