/*
 * Maps CaixaDet rows, each tied to CodigoCab. A row holds three money columns (Valor, Conferencia
 * and Diferenca), a FormaPgto code and a Motivo of up to 255 characters.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Entidades
{
    [Table("CaixaDet")]
    public class CaixaDet
    {
        [Key]
        public int Codigo { get; set; }

        public int CodigoCab { get; set; }

        public DateTime? Agora { get; set; }

        [Column(TypeName = "money")]
        public decimal Valor { get; set; }

        [Column(TypeName = "money")]
        public decimal Conferencia { get; set; }

        [Column(TypeName = "money")]
        public decimal Diferenca { get; set; }

        public int FormaPgto { get; set; }

        [StringLength(255)]
        public string Motivo { get; set; }

        /// <summary>
        /// Forma_Pgto, nomeUsuario and tipoOperacaoES are NotFieldTable, so Field.GetFields skips
        /// them. FormaPgto above is the stored code.
        /// </summary>
        [Field(NotFieldTable = true)]
        public string Forma_Pgto { get; set; }

        [Field(NotFieldTable = true)]
        public string nomeUsuario { get; set; }

        [Field(NotFieldTable = true)]
        public string tipoOperacaoES { get; set; }

    }
}
