/*
 * Referenced-document row under a header CodigoCab, holding the issuer's person code and the note
 * and document numbers as strings.
 */
namespace Entidades
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class NFeDocRef
    {
        [Key]
        public int Codigo { get; set; }
        public int CodigoCab { get; set; }
        public int CodPessoaEmissor { get; set; }
        public string NumeroNota { get; set; }
        public string NumeroDoc { get; set; }

        /// <summary>
        /// Unlike most entities here, Excluido is a plain bool and is flagged NotFieldTable, as is
        /// TipoMov_NF_Origem.
        /// </summary>
        [Field(NotFieldTable = true)]
        public bool Excluido { get; set; }

        [Field(NotFieldTable = true)]
        public string TipoMov_NF_Origem { get; set; }
    }
}
