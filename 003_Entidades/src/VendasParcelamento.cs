/*
 * Installment plan for the VendasParcelamento table: a required name of up to 255 characters, an
 * installment count, an optional timestamp and a one-character TipoIntervalo.
 */
#region

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#endregion

namespace Entidades
{
    [Table("VendasParcelamento")]
    public class VendasParcelamento
    {
        [Key]
        public int Codigo { get; set; }
        [Required]
        [StringLength(255)]
        public string Nome { get; set; }
        public int QtdParcelas { get; set; }
        public DateTime? Agora { get; set; }

        [StringLength(1)]
        public string TipoIntervalo { get; set; }
    }
}
