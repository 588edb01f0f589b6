/*
 * Describes one sale line: the product, its quantities and prices, and the charges behind
 * TotalItem, plus members that only carry the product name, the product itself and its
 * raw-material lines with it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Entidades
{
    /// <summary>
    /// Sale item. The raw-material lines of a customised item (pizza flavours, toppings) travel in
    /// MateriaPrima, which exists from the constructor; they are stored as items of their own.
    /// </summary>
    public class VendasDet
    {
        public VendasDet()
        {
            // A new line starts with an empty list, so code can add raw materials without creating
            // it first.
            MateriaPrima = new List<VendasDet>();
        }

        [Key]
        [Field(IsPrimaryKey = true)]
        public int Codigo { get; set; }
        public int CodigoCab { get; set; }
        /// <summary>
        /// The shoe sale numbers lines from 1, in the order they are added.
        /// </summary>
        public int SeqItem { get; set; }
        public int CodigoProduto { get; set; }
        public long CodBarra { get; set; }
        public int CodTabPreco { get; set; }
        public int CodigoUsuario { get; set; }
        public int CodigoComputador { get; set; }
        public string TipoSaida { get; set; }
        public string UnMedCom { get; set; }
        public string UnMedTrib { get; set; }
        public DateTime? Agora { get; set; }
        public bool? Cancelado { get; set; }
        public decimal Qtd { get; set; }
        public decimal QtdCom { get; set; }
        public decimal Custo { get; set; }
        public decimal Venda { get; set; }
        public decimal Desconto { get; set; }
        public decimal Acrescimo { get; set; }
        public decimal Frete { get; set; }
        public decimal Seguro { get; set; }
        public decimal Outro { get; set; }
        /// <summary>
        /// In the shoe sale, 3 pairs at 59.90 with 10.00 off give 179.70 - 10.00 = 169.70, and
        /// Desconto holds -10.00.
        /// </summary>
        public decimal TotalItem { get; set; }
        public string OBS { get; set; }

        [Field(NotFieldTable = true)]
        public string nomeProduto { get; set; }
        [Field(NotFieldTable = true)]
        public decimal DiferencaUnit { get; set; }
        [Field(NotFieldTable = true)]
        public Produtos Produto { get; set; }
        [Field(NotFieldTable = true)]
        public List<VendasDet> MateriaPrima { get; set; }
    }
}
