/*
 * Groups the parts of a cash closing. It holds the CaixaCab in Abertura, the CaixaDet lists
 * Fechamento, Suprimentos and Sangrias, and the Vendasz_Crediario lists formasPgto,
 * VendasCrediario, VendasVendedor and RecebimentosCrediario.
 */
using System.Collections.Generic;

namespace Entidades
{
    public class fechamentoCaixa
    {
        /// <summary>
        /// All eight properties are set here, so a new instance has an empty CaixaCab and empty
        /// lists rather than nulls.
        /// </summary>
        public fechamentoCaixa()
        {
            Abertura = new CaixaCab();
            Fechamento = new List<Entidades.CaixaDet>();
            formasPgto = new List<Vendasz_Crediario>();
            Suprimentos = new List<CaixaDet>();
            Sangrias = new List<CaixaDet>();
            VendasCrediario = new List<Vendasz_Crediario>();
            VendasVendedor = new List<Vendasz_Crediario>();
            RecebimentosCrediario = new List<Vendasz_Crediario>();
        }

        public CaixaCab Abertura { get; set; }
        public List<CaixaDet> Fechamento { get; set; }
        public List<Vendasz_Crediario> formasPgto { get; set; }
        public List<CaixaDet> Suprimentos { get; set; }
        public List<CaixaDet> Sangrias { get; set; }

        public List<Vendasz_Crediario> VendasCrediario { get; set; }
        public List<Vendasz_Crediario> RecebimentosCrediario { get; set; }
        public List<Vendasz_Crediario> VendasVendedor { get; set; }
    }
}
