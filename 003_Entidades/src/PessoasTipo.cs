/*
 * Person-type lookup mapped to the PessoasTipo table, with an int key and a required Nome of up to
 * 255 characters.
 */
namespace Entidades
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("PessoasTipo")]
    public class PessoasTipo
    {
        [Key]
        public int Codigo { get; set; }

        [Required]
        [StringLength(255)]
        public string Nome { get; set; }
    }
}
