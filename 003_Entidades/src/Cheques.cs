using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Entidades
{
    public class Cheques
    {
        /// <summary>
        /// Every constructor starts Titulos as an empty list, so the linked Contas list is not null
        /// right after construction.
        /// </summary>
        public Cheques()
        {
            Titulos = new List<Contas>();
        }

        public Cheques(int CodigoCab, int CodigoPessoaTitular, int CodigoBanco, decimal Valor, int NumeroCheque, int CodigoUsuario)
        {
            Titulos = new List<Contas>();
        }

        public void SetFieldRequired(int CodigoCab, int CodigoPessoaTitular, int CodigoBanco, decimal Valor, int NumeroCheque, int CodigoUsuario)
        {
            Titulos = new List<Contas>();
        }

        [Field(IsPrimaryKey = true)]
        [Key]
        public int Codigo { get; set; }

        [Browsable(false)]
        public int CodigoCab { get; set; }

        [Browsable(false)]
        public int CodPessoaTitular { get; set; }

        [Browsable(false)]
        public int CodigoBanco { get; set; }

        public int NumeroCheque { get; set; }

        public string NumeroAgencia { get; set; }

        public string NumeroConta { get; set; }

        public decimal Valor { get; set; }

        public string Obs { get; set; }

        public int Status { get; set; }

        public DateTime DataVcto { get; set; }

        [Browsable(false)]
        public bool? Excluido { get; set; }

        [Browsable(false)]
        public DateTime? Agora { get; set; }

        [Browsable(false)]
        public int CodigoUsuario { get; set; }

        /// <summary>
        /// DisplayName supplies the caption shown for this property in bound grids; the same
        /// applies to nomeTitular below.
        /// </summary>
        [Field(NotFieldTable = true)]
        [DisplayName("Banco")]
        public string nomeBanco { get; set; }

        [Field(NotFieldTable = true)]
        [DisplayName("Titular do cheque")]
        public string nomeTitular { get; set; }

        [Field(NotFieldTable = true)]
        public List<Contas> Titulos { get; set; }
    }
}
