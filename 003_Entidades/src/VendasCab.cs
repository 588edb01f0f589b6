/*
 * Carries one sale header between the screens, the server and the printer: the shoe sale fills its
 * codes and totals before sending it, the counter tags it through OBS, and the pre-bill prints
 * NumeroCupom and nomeVendedor from it.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Entidades
{
    /// <summary>
    /// Sale header; the person, the operation name and the seller name are not stored columns.
    /// </summary>
    public class VendasCab
    {
        [Key]
        [Field(IsPrimaryKey = true)]
        public int Codigo { get; set; }
        public int CodigoEmpresa { get; set; }
        /// <summary>
        /// The shoe sale sets this to CodOPVenda.VendaAndamento when it sends the order.
        /// </summary>
        public int CodigoOperacao { get; set; }
        public int CodigoUsuario { get; set; }
        public int CodigoVendedor { get; set; }
        public int CodIdentVendedor { get; set; }
        public int CodPessoaEmissor { get; set; }
        public int CodPessoaDestina { get; set; }
        public int CodigoParcelamento { get; set; }
        public int CodigoStatus { get; set; }
        public int NumeroCupom { get; set; }
        public int NumeroNotaE { get; set; }
        public string tipoNotaE { get; set; }
        public string TipoMovimento { get; set; }
        public DateTime DataVenda { get; set; }
        public DateTime? Agora { get; set; }
        public bool? Excluido { get; set; }
        public bool VendaPrazo { get; set; }
        /// <summary>
        /// The shoe sale fills this as TotalItens minus TotalDescontos, and ValorDesconto as
        /// TotalDescontos negated.
        /// </summary>
        public decimal ValorBruto { get; set; }
        public decimal ValorDesconto { get; set; }
        public decimal ValorRecebido { get; set; }
        public decimal Troco { get; set; }
        public string OBS { get; set; }

        [Field(NotFieldTable = true)]
        public string nomeTipoOperacao { get; set; }
        [Field(NotFieldTable = true)]
        public string nomeVendedor { get; set; }
        /// <summary>
        /// Left null when the client is already known, so that client is named only by
        /// CodPessoaDestina.
        /// </summary>
        [Field(NotFieldTable = true)]
        public Pessoas pessoa { get; set; }
    }
}
