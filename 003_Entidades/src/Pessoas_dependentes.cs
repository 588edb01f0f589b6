/*
 * Dependant link pairing a person code with a dependant person code, stored with the user code, a
 * nullable timestamp and a nullable Excluido flag.
 */
namespace Entidades
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class Pessoas_dependentes
    {
        [Key]
        public int Codigo { get; set; }

        public int CodPessoa { get; set; }

        public int CodPessoaDep { get; set; }

        public int CodigoUsuario { get; set; }

        public Boolean? Excluido { get; set; }

        public DateTime? Agora { get; set; }
    }
}
