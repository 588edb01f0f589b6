/*
 * Reference link between two persons, CodPessoa and CodPessoaRef, with an optional
 * CodigoParentesco, an optional ClienteEmpresa flag, and user, timestamp and Excluido fields.
 */
namespace Entidades
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class Pessoas_Referencias
    {
        [Key]
        public int Codigo { get; set; }

        public int CodPessoa { get; set; }

        public int CodPessoaRef { get; set; }

        public int? CodigoParentesco { get; set; }

        public bool? ClienteEmpresa { get; set; }

        public int CodigoUsuario { get; set; }

        public Boolean? Excluido { get; set; }

        public DateTime? Agora { get; set; }
    }
}
