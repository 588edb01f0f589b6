/*
 * Machine reading tied to a sale header: machine, optional date, counter value, copies and
 * optional lost copies. Stored in the XEROX table with Codigo as the key.
 */
#region

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#endregion

namespace Entidades
{
    [Table("XEROX")]
    public class XEROX
    {
        [Key]
        public int Codigo { get; set; }
        public int CodigoCab { get; set; }
        public int CodigoMaquina { get; set; }
        [Column(TypeName = "date")]
        public DateTime? Data { get; set; }
        public int ValorContador { get; set; }
        public int QtdCopias { get; set; }
        public int? CopiasPerdidas { get; set; }
    }
}
