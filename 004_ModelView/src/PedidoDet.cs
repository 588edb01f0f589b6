/*
 * Item row for a Pedido holding product, quantity, unit and total values, seller, a timestamp and
 * a nullable Excluido flag; valorTotal is stored, not computed from QtdCom and valorUnit.
 */
using System;

namespace ModelView
{
     public class PedidoDet
    {
        public int Codigo { get; set; }
        public int CodigoCab { get; set; }
        public string CodBarra { get; set; }
        public string CodEmpresa { get; set; }
        public string Produto { get; set; }
        public decimal QtdCom { get; set; }
        public decimal valorUnit { get; set; }
        public decimal valorTotal { get; set; }
        public string Vendedor { get; set; }
        public DateTime Agora { get; set; }
        public bool? Excluido { get; set; }
    }
}
