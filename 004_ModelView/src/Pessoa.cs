/*
 * Plain record for a Pessoa holding identity documents, address, phones and web contacts, family
 * and employer data, and bookkeeping fields, all as auto properties with no logic.
 */
using System;

namespace ModelView
{
    public class Pessoa
    {
        #region Properties

        public int Codigo { get; set; }

        public int CodRegimeTribut { get; set; }

        public int CodTipo { get; set; }

        public string Nome { get; set; }

        public string Apelido { get; set; }

        public string Contato { get; set; }

        public string CPF { get; set; }

        public string RG { get; set; }

        public string CNPJ { get; set; }

        public string Endereco { get; set; }
        public string NCartTrabalho { get; set; }
        public string NReservista { get; set; }
        public string NTituloEleitor { get; set; }
        public string NCNH { get; set; }
        public string NPIS { get; set; }
        
        public string Numero { get; set; }

        public string Bairro { get; set; }

        public string CEP { get; set; }

        public int CodigoIBGECidade { get; set; }

        public int CodigoUF { get; set; }

        public int CodFamilia { get; set; }

        /// <summary>
        /// Nullable, so an unset limit (null) is kept apart from a limit of zero.
        /// </summary>
        public decimal? LimiteCredito { get; set; }

        public string TelResid { get; set; }

        public string TelComercial { get; set; }

        public string Celular1 { get; set; }

        public string Celular2 { get; set; }

        public string Email { get; set; }

        public string Skype { get; set; }

        public string Site { get; set; }

        public int? CodigoVendedor { get; set; }

        public string Observacoes { get; set; }

        /// <summary>
        /// Three states: true, false, or null when unset.
        /// </summary>
        public bool? PJ { get; set; }
        /// <summary>
        /// Not nullable, so an unset date holds DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DataNasc { get; set; }

        public bool? SexoFeminino { get; set; }

        public string CaminhoFoto { get; set; }

        public int CodPai { get; set; }

        public string PontoReferencia { get; set; }

        public string NomePai { get; set; }

        public string NomeMae { get; set; }

        /// <summary>
        /// The Empresa fields whose types can be null are nullable, so unset employer data stays
        /// null instead of zero or a default date.
        /// </summary>
        public int? EmpresaCodigo { get; set; }

        public DateTime? EmpresaDataAdm { get; set; }

        public string EmpresaTelefone { get; set; }

        public decimal? EmpresaRenda { get; set; }

        public string EmpresaEndereco { get; set; }

        public string EmpresaBairroCidade { get; set; }

        public int? EmpresaCodigoRendaExtra { get; set; }

        public int CodigoUsuario { get; set; }

        /// <summary>
        /// Nullable like the flags above, so null is a third state alongside true and false.
        /// </summary>
        public bool? Excluido { get; set; }

        public DateTime? Agora { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Although placed in a region named Methods, Cidade and UF are plain properties; they sit
        /// alongside CodigoIBGECidade and CodigoUF, and nothing here keeps the text and code forms
        /// in step.
        /// </summary>
        public string Cidade { get; set; }

        public string UF { get; set; }

        #endregion Methods
    }
}
