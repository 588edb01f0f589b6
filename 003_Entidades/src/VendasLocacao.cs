/*
 * Holds one VendasLocacao record tied to a sale header through CodigoCab. It stores a table
 * number, seller, client, user, start and optional end times, an optional deletion flag and a
 * numeric status code. Client and vendor names, phones, minutes and family sit alongside and are
 * marked with Field(NotFieldTable = true). StatusLocacao converts between CodStatus and the
 * statusLocacao enum in both directions.
 */
#region

using System;
using System.ComponentModel.DataAnnotations;

#endregion

namespace Entidades
{
    public class VendasLocacao
    {
        [Key]
        public int Codigo { get; set; }

        public int numeroMesa { get; set; }

        public int CodigoCab { get; set; }

        [Required]
        public int CodigoVendedor { get; set; }

        [Required]
        public int CodigoCliente { get; set; }

        /// <summary>
        /// The setter is public so that an order (Entidades.Complex.Pedido) can be written to and
        /// read from its XML file; the status is meant to be changed through StatusLocacao.
        /// </summary>
        public int CodStatus { get; set; }

        public string OBS { get; set; }

        [Required]
        public DateTime DataInicio { get; set; }

        public DateTime? DataFim { get; set; }

        public DateTime Agora { get; set; }

        public bool? Excluido { get; set; }

        [Required]
        public int CodigoUsuario { get; set; }

        #region Dados do cliente e vendedor

        [Field(NotFieldTable = true)]
        public string nomeCliente { get; set; }

        [Field(NotFieldTable = true)]
        public string TelResid { get; set; }

        [Field(NotFieldTable = true)]
        public string TelComercial { get; set; }

        [Field(NotFieldTable = true)]
        public string Celular1 { get; set; }

        [Field(NotFieldTable = true)]
        public string Celular2 { get; set; }

        [Field(NotFieldTable = true)]
        public int QtdMinutos { get; set; }

        [Field(NotFieldTable = true)]
        public string nomeVendedor { get; set; }

        #endregion

        #region Status da Locação

        [Field(NotFieldTable = true)]
        public statusLocacao StatusLocacao
        {
            get
            {
                var stat = statusLocacao.Todos;
                if (CodStatus == 1)
                    stat = statusLocacao.Agendado;
                if (CodStatus == 2)
                    stat = statusLocacao.Aguardando;
                if (CodStatus == 3)
                    stat = statusLocacao.Atendendo;

                return stat;
            }
            set { CodStatus = (int) value; }
        }
        #endregion

        #region Familia a qual o cliente pertence.
        [Field(NotFieldTable = true)]
        public string FamiliaPessoa { get; set; }
        #endregion
    }
}
