/*
 * Person entity covering documents, address, phones, credit, Empresa fields and audit fields. It
 * also has NotFieldTable members: Emails, Agregados, nomeCidade, UF, nomeFamilia and tipoPessoa.
 * Links to other records go through int codes such as CodTipo, CodFamilia, CodigoIBGECidade,
 * CodigoVendedor and CodPai, with no navigation properties. The two constructors differ: the
 * parameterless one creates both lists, while the other only copies seven values.
 */
namespace Entidades
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class Pessoas
    {
        /// <summary>
        /// Creating the lists here lets callers add emails and aggregated persons without a null
        /// check.
        /// </summary>
        public Pessoas()
        {
            Agregados = new List<Pessoas>();
            Emails = new List<PessoaEmail>();
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so Emails and Agregados stay null and
        /// must be assigned before use; every member not listed keeps its default.
        /// </summary>
        public Pessoas( int _CRT , 
                        String _Nome , 
                        String _CPF , 
                        String _CNPJ , 
                        DateTime _DataNasc , 
                        int _CodPai ,
                        int _CodUsuario
                      )
        {
                this.CodRegimeTribut = _CRT;
                this.Nome = _Nome;
                this.CPF = _CPF;
                this.CNPJ = _CNPJ;
                this.DataNasc = _DataNasc;
                this.CodPai = _CodPai;
                this.CodigoUsuario = _CodUsuario;
        }

        /// <summary>
        /// Codigo carries both the DataAnnotations Key and Field(IsPrimaryKey = true), as in
        /// PessoasFamilia.
        /// </summary>
        [Key]
        [Field(IsPrimaryKey = true)]
        public int Codigo { get; set; }

        public int CodRegimeTribut { get; set; }

        public int CodTipo { get; set; }

        [Required]
        [StringLength(255)]
        public string Nome { get; set; }

        [StringLength(255)]
        public string Apelido { get; set; }

        [StringLength(255)]
        public string Contato { get; set; }

        /// <summary>
        /// CPF is Required even when PJ is true, and capped at 11 characters. That fits the bare
        /// digits but not a masked value such as 000.000.000-00, which has 14 characters.
        /// </summary>
        [Required]
        [StringLength(11)]
        public string CPF { get; set; }

        [StringLength(16)]
        public string RG { get; set; }

        [StringLength(14)]
        public string CNPJ { get; set; }

        [StringLength(255)]
        public string Endereco { get; set; }

        public string NCartTrabalho { get; set; }

        public string NReservista { get; set; }

        public string NTituloEleitor { get; set; }

        public string NCNH { get; set; }

        public string NPIS { get; set; }
        
        [StringLength(35)]
        public string Numero { get; set; }
        
        [StringLength(40)]
        public string Bairro { get; set; }

        /// <summary>
        /// CEP (8) and the phone fields (11) fit digits only; values with separators would exceed
        /// these limits.
        /// </summary>
        [StringLength(8)]
        public string CEP { get; set; }

        public int CodigoIBGECidade { get; set; }

        public int CodigoUF { get; set; }

        public int CodFamilia { get; set; }

        /// <summary>
        /// Column TypeName money fixes the database type; being nullable, an unset limit stays null
        /// rather than 0.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal? LimiteCredito { get; set; }

        [StringLength(11)]
        public string TelResid { get; set; }

        [StringLength(11)]
        public string TelComercial { get; set; }

        [StringLength(11)]
        public string Celular1 { get; set; }

        [StringLength(11)]
        public string Celular2 { get; set; }

        [StringLength(255)]
        public string Skype { get; set; }

        [StringLength(255)]
        public string Site { get; set; }

        public int? CodigoVendedor { get; set; }

        [StringLength(255)]
        public string Observacoes { get; set; }

        public bool venderCrediario { get; set; }

        public bool PJ { get; set; }

        /// <summary>
        /// DataNasc is non-nullable, so a person created without one holds DateTime.MinValue.
        /// </summary>
        public DateTime DataNasc { get; set; }

        public bool SexoFeminino { get; set; }

        [StringLength(255)]
        public string CaminhoFoto { get; set; }

        public int CodPai { get; set; }

        [StringLength(255)]
        public string PontoReferencia { get; set; }

        [StringLength(255)]
        public string NomePai { get; set; }

        [StringLength(255)]
        public string NomeMae { get; set; }

        public int? EmpresaCodigo { get; set; }

        /// <summary>
        /// The date column type keeps only the calendar day in the database.
        /// </summary>
        [Column(TypeName = "date")]
        public DateTime? EmpresaDataAdm { get; set; }

        [StringLength(11)]
        public string EmpresaTelefone { get; set; }

        public Decimal? EmpresaRenda { get; set; }

        [StringLength(255)]
        public string EmpresaEndereco { get; set; }

        [StringLength(40)]
        public string EmpresaBairroCidade { get; set; }
        public int? EmpresaCodigoRendaExtra { get; set; }

        public int CodigoUsuario { get; set; }

        public Boolean? Excluido { get; set; }
        
        public DateTime? Agora { get; set; }

        [Field(NotFieldTable = true)]
        public List<PessoaEmail> Emails { get; set; }

        public decimal? EmpresaRendaExtra { get; set; }

        [Field(NotFieldTable = true)]
        public String nomeCidade { get; set; }

        [Field(NotFieldTable = true)]
        public String UF { get; set; }

        /// <summary>
        /// Agregados holds further Pessoas objects, each of which can carry its own Agregados, so
        /// the graph can nest.
        /// </summary>
        [Field(NotFieldTable = true)]
        public List<Pessoas> Agregados { get; set; }

        [Field(NotFieldTable = true)]
        public String nomeFamilia { get; set; }

        [Field(NotFieldTable = true)]
        public String tipoPessoa { get; set; }
    }
}
