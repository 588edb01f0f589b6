/*
 * Transport data for one sale header: carrier person, freight mode code, volume counts, net and
 * gross weight, kind, brand, and vehicle plate and state. Mapped to the VendasTransp table with
 * Codigo as the key. CodigoCab must be at least 1 when validated.
 */
#region

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#endregion

namespace Entidades
{
    [Table("VendasTransp")]
    public class VendasTransp
    {
        [Field(IsPrimaryKey = true)]
        [Key]
        public int Codigo { get; set; }

        [Range(1, int.MaxValue, ErrorMessage = "VendasTransp.Codigo deve ser maior que zero")]
        public int CodigoCab { get; set; }

        public int CodPessoa { get; set; }
        [Required]
        [StringLength(3)]
        public string ModFrete { get; set; }
        /// <summary>
        /// QuantVolumes and NumeroVolumes are bytes, so each holds only 0 to 255.
        /// </summary>
        public byte QuantVolumes { get; set; }
        public decimal? PesoLiquido { get; set; }
        public decimal? PesoBruto { get; set; }
        [StringLength(50)]
        public string Especie { get; set; }
        [StringLength(50)]
        public string Marca { get; set; }
        public byte NumeroVolumes { get; set; }
        [StringLength(7)]
        public string PlacaVeiculo { get; set; }
        [StringLength(2)]
        public string UFVeiculo { get; set; }
    }
}
