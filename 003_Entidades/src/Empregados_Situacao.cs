/*
 * Record with a key and a required Nome of at most 50 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Entidades
{
    public class Empregados_Situacao
    {
        [Key]
        public int Codigo { get; set; }

        [Required]
        [StringLength(50)]
        public string Nome { get; set; }
    }
}
