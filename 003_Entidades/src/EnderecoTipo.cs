/*
 * Record with a key, a Nome and a nullable Excluido flag.
 */
using System.ComponentModel.DataAnnotations;

namespace Entidades
{
    public class EnderecoTipo
    {
        [Key]
        public int Codigo { get; set; }
        public bool? Excluido { get; set; }
        public string Nome { get; set; }
    }
}
