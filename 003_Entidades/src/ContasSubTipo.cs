/*
 * Record with a key and a Nome, grouped under a type through CodTipo.
 */
using System.ComponentModel.DataAnnotations;

namespace Entidades
{
    public class ContasSubTipo
    {
        [Key]
        public int Codigo { get; set; }
        public int CodTipo { get; set; }
        public string Nome { get; set; }
    }
}
