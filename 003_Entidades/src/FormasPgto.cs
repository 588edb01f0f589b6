using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades
{
    /// <summary>
    /// Payment method; CodigoNFCE holds the code used on consumer invoices.
    /// </summary>
    [Table("FormasPgto")]
    public class FormasPgto
    {
        [Key]
        public int Codigo { get; set; }

        public int CodigoNFCE{ get; set; }

        [Required]
        [StringLength(50)]
        public string Nome { get; set; }

        public DateTime? Agora { get; set; }

        public bool Avista { get; set; }

        public bool Banco { get; set; }

        /// <summary>
        /// A null Ordem puts the button in the first position.
        /// </summary>
        public int? Ordem { get; set; } // Ordem da lista de botões de forma de pagamento, CAso null coloca na 1 pos.

        public bool? NaoExibir { get; set; }

        /// <summary>
        /// Valor is a running amount for display and is not a column.
        /// </summary>
        [Field(NotFieldTable = true)]
        public decimal Valor { get; set; } 
    }
}
