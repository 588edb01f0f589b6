/*
 * Links a VendasDet row, through CodigoVendasDet, to a serial number record, CodigoNumSerie, with
 * an optional numeric NumSerie. Mapped to the VendasDetNumSerie table.
 */
#region

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#endregion

namespace Entidades
{
    [Table("VendasDetNumSerie")]
    public class VendasDetNumSerie
    {
        [Key]
        public int Codigo { get; set; }
        public int CodigoVendasDet { get; set; }
        public int CodigoNumSerie { get; set; }
        public int? NumSerie { get; set; }
    }
}
