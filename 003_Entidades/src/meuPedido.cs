/*
 * Aggregate that bundles one sale header with its detail lines, observation rows, several related
 * lists, transport, referenced notes and manifest data, so the whole order can be passed or
 * serialized as one object.
 */
namespace Entidades
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Serializable]//Serializar par x/json
    public class meuPedido
    {
        /// <summary>
        /// Only Cab, det, Cab_OBS and NFsReferenciadas are created here; members such as
        /// formasPgto, cartao, CabE, Transporte and MDFeCab stay null until assigned.
        /// </summary>
        public meuPedido()
        {
            Cab = new VendasCab();
            det = new List<VendasDet>();
            Cab_OBS = new List<VendasCab_OBS>();
            NFsReferenciadas = new List<NFeDocRef>();
        }
        /// <summary>
        /// cnpjPessoaDestina is a separate string next to PessoaDestina, and nothing in this class
        /// keeps the two in step.
        /// </summary>
        public String cnpjPessoaDestina { get; set; }
        public Pessoas PessoaEmissor { get; set; }
        public Pessoas PessoaDestina { get; set; }
        public VendasCab Cab { get; set; }
        public List<VendasCab_OBS> Cab_OBS { get; set; }
        public VendasCabE CabE { get; set; }
        public List<VendasDet> det { get; set; }
        public List<Vendasz_Crediario> formasPgto { get; set; }
        public List<Contas> titulos { get; set; }
        public List<Cheques> cheques { get; set; }
        public List<VendasCartao> cartao { get; set; }
        public VendasTransp Transporte { get; set; }
        public List<NFeDocRef> NFsReferenciadas { get; set; }
        public MDFeCab MDFeCab { get; set; }
        public List<MDFeNFeRef> MDFeNFeRef { get; set; }    }
}
