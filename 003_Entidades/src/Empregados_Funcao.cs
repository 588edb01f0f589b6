/*
 * Record with a key and a Nome limited to 255 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Entidades
{
    public class Empregados_Funcao
    {
        [Key]
        public int Codigo { get; set; }

        [StringLength(255)]
        public string Nome { get; set; }
    }
}
