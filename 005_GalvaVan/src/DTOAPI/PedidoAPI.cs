using System.Threading.Tasks;
using Android.Content;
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
    }
}
