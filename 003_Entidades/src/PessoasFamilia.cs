/*
 * Family lookup entity: an int Codigo marked as key by both Key and Field(IsPrimaryKey = true), a
 * Nome, and the user, timestamp and Excluido fields.
 */
namespace Entidades
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class PessoasFamilia
    {
        [Key]
        [Field(IsPrimaryKey = true)]
        public int Codigo { get; set; }

        public int CodigoUsuario { get; set; }

        public Boolean? Excluido { get; set; }

        public DateTime? Agora { get; set; }

        public string Nome { get; set; }
    }
}
