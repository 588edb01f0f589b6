/*
 * Item row variant that adds a DataCompra and its own Clientes list, which the constructor creates
 * empty, along with a single CodPessoaDestina code.
 */
using System;
using System.Collections.Generic;

namespace ModelView
{
    public class PedidoDet02
    {
        public PedidoDet02()
        {
            Clientes = new List<Pessoa>();
        }
        public int CodigoCab { get; set; }
        public string CodBarra { get; set; }
        public string CodEmpresa { get; set; }
        public string Produto { get; set; }
        public decimal QtdCom { get; set; }
        public decimal valorUnit { get; set; }
        public decimal valorTotal { get; set; }
        public string Vendedor { get; set; }
        public DateTime DataCompra { get; set; }
        public List<Pessoa> Clientes { get; set; }
        public int CodPessoaDestina { get; set; }
    }
}
