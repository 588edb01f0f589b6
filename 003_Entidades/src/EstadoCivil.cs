/*
 * Maps the EstadoCivil table: a key and a required Nome of up to 50 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades
{
    [Table("EstadoCivil")]
    public class EstadoCivil
    {
        [Key]
        public int Codigo { get; set; }

        [Required]
        [StringLength(50)]
        public string Nome { get; set; }
    }
}
