/*
 * Email row for a person, linked by CodigoPessoa and typed by CodTipo, with user code, timestamp
 * and nullable Excluido.
 */
namespace Entidades
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    public class PessoaEmail
    {
        [Key]
        public int Codigo { get; set; }

        public int CodTipo { get; set; }

        public int CodigoPessoa { get; set; }

        public String Email { get; set; }

        public int CodigoUsuario { get; set; }

        public DateTime Agora { get; set; }

        public Boolean? Excluido { get; set; }

        /// <summary>
        /// ItemSelecionado is flagged NotFieldTable, unlike the members above.
        /// </summary>
        [Field( NotFieldTable = true )]
        public bool ItemSelecionado { get; set; }
    }
}
