/*
 * Maps the CaixaCab table: a start time, an optional closing time, the starting user, a money
 * Valor, company, an Excluido flag, Agora and a number. CodigoUsuario, nomeUsuario and Status are
 * marked NotFieldTable, so Field.GetFields leaves them out of the column list.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Entidades
{

    [Table("CaixaCab")]
    public class CaixaCab
    {
        [Key]
        public int Codigo { get; set; }

        public DateTime DataInicio { get; set; }

        public DateTime? DataFechamento { get; set; }

        public int CodUsuarioIni { get; set; }

        [Column(TypeName = "money")]
        public decimal Valor { get; set; }

        public int CodigoEmpresa { get; set; }

        public bool? Excluido { get; set; }

        public DateTime? Agora { get; set; }

        public int NumeroCaixa { get; set; }
        
        [Field(NotFieldTable = true)]
        public int CodigoUsuario { get; set; }

        [Field(NotFieldTable = true)]
        public string nomeUsuario { get; set; }

        [Field(NotFieldTable = true)]
        public string Status { get; set; }
    }
}
