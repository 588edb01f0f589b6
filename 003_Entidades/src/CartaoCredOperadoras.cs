/*
 * Entity for a card operator record, holding Nome, CNPJ, four decimal rate fields and two
 * settlement day counts, with the user code, timestamp and nullable Excluido flag that recur
 * across these entities.
 */
namespace Entidades
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    public class CartaoCredOperadoras
    {
        //PARA VENDAS VIA CARTÃO
        [Key]
        public int Codigo { get; set; }

        //Nome Line Of Credito
        public String Nome { get; set; }

        //CNPJ Line Of Credito
        public String CNPJ { get; set; }

        /// <summary>
        /// Nullable, so a row may hold true, false or no value; filters on it must treat null as
        /// its own case.
        /// </summary>
        public Boolean? Excluido { get; set; }
        public DateTime Agora { get; set; }
        public int CodigoUsuario { get; set; }

        /// <summary>
        /// These rates have no Range or Column attribute, so nothing here bounds them or fixes
        /// their scale.
        /// </summary>
        public Decimal taxaCreditoAV { get; set; }
        public Decimal taxaCreditoAP { get; set; }
        public Decimal taxaDebito { get; set; }
        public Decimal taxaMensal { get; set; }

        public int DiasRcbtoCredito { get; set; }

        public int DiasRcbtoDebito { get; set; }
       
    }
}
