using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Entidades;
using GalvaVan.Misc;

namespace GalvaVan.DTOAPI
{
    /// <summary>
    /// Orders kept by the server.
    /// </summary>
    public class PedidoAPI
    {
        /// <summary>
        /// The order with this code, or else the newest one with this number (a table number or
        /// NumeroCupom); null when the server has none.
        /// </summary>
        public async Task<Entidades.Complex.Pedido> obterPedido(Context contexto, int codigo, int numero, bool comItens = true, bool comPgtos = true)
        {
            var rota = string.Format("Pedidos/obterPedido?codigo={0}&numero={1}&itens={2}&pgtos={3}", codigo, numero, comItens, comPgtos);
            var retorno = await new CallWS(contexto).Get<Entidades.Complex.Pedido>(rota);
            if (retorno.GetType() == typeof(MsgError))
                return null;
            return retorno;
        }

        /// <summary>
        /// The restaurant's open orders, whose OBS starts with tipo ("" for all): a Mesas row each,
        /// as VendasCabDTO.CarregaPedidos gives the local ones.
        /// </summary>
        public async Task<List<Mesas>> PedidosAbertos(Context contexto, string tipo)
        {
            var pedidos = await new CallWS(contexto, 10).Get<List<Mesas>>("Pedidos/abertos?tipo=" + tipo);
            if (pedidos.GetType() == typeof(MsgError))
                return new List<Mesas>();
            return pedidos;
        }
    }
}
