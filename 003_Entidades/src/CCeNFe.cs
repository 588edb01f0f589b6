/*
 * Maps rows of the CCeNFe table. Each row links to CodCab and holds a text, an optional event
 * sequence and protocol fields, with StringLength limits on each.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Entidades
{
    [Table("CCeNFe")]
    public class CCeNFe
    {
        [Key]
        public int Codigo { get; set; }
        public int CodCab { get; set; }
        public int? SeqEvento { get; set; }
        [StringLength(200)]
        public string Texto { get; set; }
        [StringLength(50)]
        public string NumProtAut { get; set; }
        [StringLength(1000)]
        public string InfProtAut { get; set; }
    }
}
