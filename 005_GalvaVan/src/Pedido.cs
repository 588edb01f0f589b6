/*
 * Static session state shared across screens: the logged-in user, the terminal number, which
 * screen opened the current activity, the kind of note being entered and the lines of a document
 * to print.
 */
using System.Collections.Generic;

using DTO;
using Entidades;
using ModelView;

namespace GalvaVan
{
	public static class Pedido
    {  
        public enum retornoPedido
        {
            Indefinido,
            AlterarPrecoVenda,
            PesquisaPorCodigo
        }

        public enum ActivityOrigem { NovoDelivery, TelaVenda, NovaVendaPDVNormal, TelaCrediario, ConsultaProdutoTelaVenda, TelaMontaPizza, ObsPizzaToda, ObsPizzaSabor, CadastrarNovoCliente, ObsParaPgto, AlterarCadCliente, NovaVendaPDVCalcados, Indefinido, SomenteConsultaProduto, MontaSorvete, ObsProduto };//define se a activity esta aberta para consulta de produto

        public static retornoPedido RetornoPedido { get; set; }
        public static ActivityOrigem activityOrigem { get; set; }
        public enum RetTipoOBS { Indefinido,NoItem, NoPedido }
        public static RetTipoOBS tipoOBS { get; set; }

        public static Usuarios usuarioLogado { get; set; }

        public static List<string> DocumentoImpressao { get; set; }

        /// <summary>
        /// PedidoRequest.enviaItens stamps this value on each item and raw-material line as
        /// CodigoComputador whenever the table number it is given is 0.
        /// </summary>
        public static int nTerminal { get; set; }
    }
}
