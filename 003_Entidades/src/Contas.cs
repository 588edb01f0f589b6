using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System;

namespace Entidades
{
    /// <summary>
    /// A bill payable or receivable; the Range and Required attributes are checked only when a
    /// validator is run.
    /// </summary>
    public class Contas
    {
        /// <summary>
        /// Starts DependentesPessoa as an empty list so callers can add to it without a null check.
        /// </summary>
        public Contas()
        {
            DependentesPessoa = new List<Pessoas>();
        }

        [Field(IsPrimaryKey = true)]
        [Key]
        public int Codigo { get; set; }

        [Field(NotFieldTable = true)]
        public string nomeFornecedor { get; set; }

        // Qual Pessoa relacionada a conta
        [Range(1, int.MaxValue, ErrorMessage = "<Código da pessoa> da despesa deve ser acima de 1.")]
        public int CodFornecedor { get; set; }

        /// <summary>
        /// A value of 0 fails this check, so a type has to be chosen before validation passes.
        /// </summary>
        [Range(1, int.MaxValue, ErrorMessage = "<Tipo da despesa> deve conter um valor.")]
        public int CodTipo { get; set; } // Tipo de conta é o valor de CP

        public int? CodSubTipoDespesa { get; set; }

        /// <summary>
        /// At most 3 characters, which fits "CR", "CRA" and "CP".
        /// </summary>
        [StringLength(3)]
        [Required(ErrorMessage = "<Tipo> deve conter um valor. CR, CRA ou CP")]
        public string Tipo { get; set; }

        /// <summary>
        /// Range starts at 1, so an unset CodigoCab of 0 fails validation.
        /// </summary>
        [Range(1, int.MaxValue, ErrorMessage = "<CodigoCab> da despesa deve ser acima de 1.")]
        public int CodigoCab { get; set; }

        /// <summary>
        /// Ao inserir uma nova conta, se a vontade for Salvar e Pagar valor true.
        /// </summary>
        public bool PgtoTitulo { get; set; }

        /// <summary>
        /// Verificar se a conta é fixa mensal. Faz com que ao inserir/editar a conta, o sistema verifica se existe contas em aberto no mesmo mês e ano para gravar no banco.
        /// </summary>
        public bool? ContaFixa { get; set; }

        public int FormaPgto { get; set; }

        [StringLength(2)]
        public string FormaPgtoNFce { get; set; }

        [StringLength(255)]
        public string NumeroDocumento { get; set; }

        /// <summary>
        /// Column type date stores the day only, so the time part of the value is dropped.
        /// </summary>
        [Column(TypeName = "date")]
        public DateTime Vencimento { get; set; }

        [Column(TypeName = "date")]
        public DateTime? Pagamento { get; set; }

        public bool? Excluido { get; set; }

        public DateTime? Agora { get; set; }


        /// <summary>
        /// Valor do título da receber/despesa.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal ValorTitulo { get; set; }

        /// <summary>
        /// _UPDATE_ Senão for igual ao valor do título, a conta será baixada e o restante será acrescentado em ValorTitulo para gerar nova conta, para ser pago no proximo vencimento.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal ValorPago { get; set; }

        /// <summary>
        /// Discount and interest are separate amounts; this class computes no total from them.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal ValorDesc { get; set; }

        public int CodigoUsuario { get; set; }

        [Column(TypeName = "money")]
        public decimal ValorJuros { get; set; }

        public int CodigoVZC { get; set; }

        /// <summary>
        /// Grupo is typed object, so its TypeCode from Field.GetFields comes out as Object.
        /// </summary>
        [Field(NotFieldTable = true)]
        public object Grupo { get; set; }

        [Field(NotFieldTable = true)]
        public string nomeFormaPgto { get; set; }

        [Field(NotFieldTable = true)]
        public string nomePessoa { get; set; }

        [Field(NotFieldTable = true)]
        public string TipoConta { get; set; }

        [Field(NotFieldTable = true)]
        public string SubTipoConta { get; set; }

        [Field(NotFieldTable = true)]
        public string CPF { get; set; }

        /// <summary>
        /// DependentesPessoa and the other NotFieldTable members are joined or display values and
        /// are never written to the table.
        /// </summary>
        [Field(NotFieldTable = true)]
        public List<Pessoas> DependentesPessoa { get; set; }

        [Field(NotFieldTable = true)]
        public string nomeUsuario { get; set; }

        [Field(NotFieldTable = true)]
        public string numeroParcela { get; set; }

        [Field(NotFieldTable = true)]
        public string NumeroCupom { get; set; }
    }
}
