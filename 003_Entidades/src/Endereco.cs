/*
 * Address record for CodPessoa with street fields, an IBGE city code, a state code, CEP, a type
 * code and the CodigoUsuario, Excluido and Agora fields. The four name properties at the end are
 * NotFieldTable, so Field.GetFields omits them and they are not written as columns.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades
{
    public class Endereco
    {
        [Key]
        public int Codigo { get; set; }

        public int CodPessoa { get; set; }

        public string Nome { get; set; }

        public string Numero { get; set; }

        public string PontoRef { get; set; }

        public string Bairro { get; set; }

        public int CodigoIBGECidade { get; set; }

        public int CodigoUF { get; set; }

        public int CodigoUsuario { get; set; }

        public bool? Excluido { get; set; }

        public System.DateTime? Agora { get; set; }

        public string CEP { get; set; }

        public int CodTipo { get; set; }

        [Field(NotFieldTable = true)]
        public string nomePessoa { get; set; }

        [Field(NotFieldTable = true)]
        public string nomeCidade { get; set; }

        [Field(NotFieldTable = true)]
        public string nomeUF { get; set; }

        [Field(NotFieldTable = true)]
        public string nomeTipo { get; set; }
    }
}
