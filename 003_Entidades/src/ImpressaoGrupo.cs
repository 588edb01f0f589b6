/*
 * Two table-mapped entities. The header row pairs a group name with a printer name. The detail row
 * pairs a CodigoCab with a CodFamilia, so several detail rows can share one header code.
 */
namespace Entidades
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("ImpressaoGrupoCab")]
    public class ImpressaoGrupoCab
    {
        [Key]
        public int Codigo { get; set; }

        [Required]
        [StringLength(50)]
        public string Grupo { get; set; }

        [Required]
        [StringLength(250)]
        public string Impressora { get; set; }

        public DateTime UltimaAtualizacao { get; set; }
    }

    [Table("ImpressaoGrupoDet")]
    public class ImpressaoGrupoDet
    {
        [Key]
        public int Codigo { get; set; }

        /// <summary>
        /// A plain int with no ForeignKey attribute; any match to ImpressaoGrupoCab.Codigo rests on
        /// the values alone.
        /// </summary>
        public int CodigoCab { get; set; }

        public int CodFamilia { get; set; }
    }

}
