/*
 * Record with a key and a required Nome of up to 255 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Entidades
{
    public class Cores
    {
        [Key]
        public int Codigo { get; set; }
        [Required]
        [StringLength(255)]
        public string Nome { get; set; }
    }
}
