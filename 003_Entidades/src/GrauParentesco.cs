/*
 * Maps the GrauParentesco table: a key and a required Nome of up to 50 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Entidades
{
    [Table("GrauParentesco")]
    public class GrauParentesco
    {
        [Key]
        public int Codigo { get; set; }

        [Required]
        [StringLength(50)]
        public string Nome { get; set; }
    }
}
