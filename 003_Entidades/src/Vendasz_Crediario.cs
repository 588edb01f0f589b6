#region

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#endregion

namespace Entidades
{
    public class Vendasz_Crediario
    {
        [System.ComponentModel.Browsable(false)] private bool? _excluido;

        [Key]
        [Field (IsPrimaryKey = true)]
        public int Codigo { get; set; }
        [Field(NotFieldTable = true)]
        public string Forma_Pgto { get; set; }
        [System.ComponentModel.Browsable(false)]
        public int CodigoTransacao { get; set; }
        [System.ComponentModel.Browsable(false)]
        public int CodigoOperacao { get; set; } //5=devolução;1=VENDA;2=ST;3=carnê
        [System.ComponentModel.Browsable(false)]
        public int CodigoCab { get; set; }
        [System.ComponentModel.Browsable(false)]
        public int? CodigoDet { get; set; }
        /// <summary>
        /// Mapped to a money column rather than the default decimal type.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal Valor { get; set; }
        public int CodigoOpCartao { get; set; }
        public string CodigoBandeiraNFCE { get; set; }
        public int CodigoCCBandeira { get; set; }
        public string TipoIntregCartao { get; set; } //N=Não integrado;TEF,N,P
        public string OBS { get; set; }
        public int QtdParcelas { get; set; }
        [Column(TypeName = "date")]
        public DateTime? DataPgto { get; set; }
        [System.ComponentModel.Browsable(false)]
        public int FormaPgto { get; set; }
        [System.ComponentModel.Browsable(false)]
        [StringLength(2)]
        public string FormaPgtoNFce { get; set; }
        [System.ComponentModel.Browsable(false)]
        public DateTime? Agora { get; set; }
        [System.ComponentModel.Browsable(false)]
        public int CodigoCaixa { get; set; }
        [System.ComponentModel.Browsable(false)]
        public int CodigoUsuario { get; set; }
        public bool? Excluido
        {
            get => _excluido;
            set
            {
                _excluido = value;
                // Setting false and reading back gives null. Setting true or null keeps that
                // value.
                if (_excluido == false) _excluido = null;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public int? CodigoEmpresa { get; set; }
        [System.ComponentModel.Browsable(false)]
        [Column(TypeName = "date")]
        public DateTime? DataVencimento { get; set; }

        #region Campos usados apenas no contas a receber

        [System.ComponentModel.Browsable(false)]
        [Field(NotFieldTable = true)]
        public bool? Quitado { get; set; }
        [Field(NotFieldTable = true)]
        [System.ComponentModel.Browsable(false)]
        public bool Avista { get; set; }
        [Field(NotFieldTable = true)]
        public string nomeUsuario { get; set; }
        [Field(NotFieldTable = true)]
        public string nomeCliente { get; set; }
        [Field(NotFieldTable = true)]
        public string nomeOperacao { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so it stays DateTime.MinValue when it is not filled.
        /// </summary>
        [Field(NotFieldTable = true)]
        public DateTime DataVenda { get; set; }
        [Field(NotFieldTable = true)]
        public int NumeroCupom { get; set; }

        #endregion
    }
}
