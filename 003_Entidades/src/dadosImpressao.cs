/*
 * Groups the data for one printing job: the VendasCab header, VendasDet items, customer,
 * EnderecoMV address, Vendasz_Crediario payment lines, Contas titles and DadosParaImpressao. It
 * also carries the note number, printer name, table, seller, copy name and order time.
 */
using System.Collections.Generic;
using Entidades;
using Entidades.Parametros;
using ModelView;
using System;

namespace Entidades
{
    public class dadosImpressao
    {
        /// <summary>
        /// The constructor creates produtos, cliente, endereco and cab so they can be filled
        /// without null checks. formasPgto, titulos and DadosParaImpressao are not created here and
        /// start as null.
        /// </summary>
        public dadosImpressao()
        {
            produtos = new List<VendasDet>();
            cliente = new Pessoas();
            endereco = new EnderecoMV();
            cab = new VendasCab();
        }

        public bool PreContaDelivery { get; set; }
        public string tipoNumero { get; set; }

        public string NumeroNota { get; set; }
        public string nomeImpressora { get; set; }
        public string numeroMesa { get; set; }
        public string nomeVendedor { get; set; }
        public string nomeViaImpressao { get; set; }
        public DateTime HoraPedido { get; set; }
        public VendasCab cab { get; set; }
        public Pessoas cliente { get; set; }
        public EnderecoMV endereco { get; set; }
        public List<VendasDet> produtos { get; set; }
        public List<Vendasz_Crediario> formasPgto { get; set; }
        public List<Contas> titulos { get; set; }
        public DadosParaImpressao DadosParaImpressao { get; set; }
    }
}
