/*
 * Maps the ContasTipo table: a key and a Nome limited to 255 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Entidades
{
    [Table("ContasTipo")]
    public class ContasTipo
    {
        [Key]
        public int Codigo { get; set; }
        [StringLength(255)]
        public string Nome { get; set; }
    }
}
