/*
 * Entity mapped to the NotaInutilizacao table, recording an issuer, note model, series and number
 * with launch date, authorization protocol data and a justification capped at 120 characters.
 */
namespace Entidades
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("NotaInutilizacao")]
    public class NotaInutilizacao
    {
        /// <summary>
        /// The key is Numero, separate from NumeroNota, which is nullable.
        /// </summary>
        [Key]
        public int Numero { get; set; }

        public int CodPessoaEmissor { get; set; }

        public int? NumeroNota { get; set; }

        [StringLength(3)]
        public string ModeloNota { get; set; }

        [StringLength(3)]
        public string SerieNota { get; set; }

        public DateTime? DataLanc { get; set; }

        [StringLength(50)]
        public string NumProtAut { get; set; }

        [StringLength(500)]
        public string InfProtAut { get; set; }

        /// <summary>
        /// DataAut is kept as text of up to 30 characters, while DataLanc is a nullable DateTime.
        /// </summary>
        [StringLength(30)]
        public string DataAut { get; set; }

        [StringLength(120)]
        public string Justificativa { get; set; }
    }
}
