/*
 * Card brand record with stored Codigo, CodigoNFCE and Nome. Its many NotFieldTable properties
 * carry per-transaction values (installments, NSU, receipt date and time, TEF control code,
 * integration type, operator code), which Field.GetFields leaves out.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Entidades
{
    public class CartaoCredBandeiras
    {
        public CartaoCredBandeiras()
        {
            // parcelamentoCartao starts as an empty list, so callers can add VendasCartao entries
            // without a null check.
            parcelamentoCartao = new List<VendasCartao>();
        }
        [Key]
        public int Codigo { get; set; }
        public string CodigoNFCE { get; set; }
        public string Nome { get; set; }

        [Field(NotFieldTable = true)]
        public int QtdParcelas { get; set; }

        [Field(NotFieldTable = true)]
        public string NumeroTransacaoOP { get; set; }

        [Field(NotFieldTable = true)]
        public string NSU { get; set; }

        [Field(NotFieldTable = true)]
        public string DataComprovante { get; set; }

        [Field(NotFieldTable = true)]
        public string HoraComprovante { get; set; }

        [Field(NotFieldTable = true)]
        public string CodigoControleTEF { get; set; }

        [Field(NotFieldTable = true)]
        public tipoIntegracaoCartao TipoIntegracao { get; set; }

        [Field(NotFieldTable = true)]
        public int CodigoOperadoraCartao { get; set; }

        [Field(NotFieldTable = true)]
        public List<VendasCartao> parcelamentoCartao { get; set; }
    }
}
