using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using DTO;
using Entidades;
using GalvaVan.Misc;
using Config;

namespace GalvaVan.Request
{
    /// <summary>
    /// Sends an order to the server in three steps: header, then items, then payments, each using
    /// codes returned by the step before.
    /// </summary>
    public class PedidoRequest
    {
        public Android.Content.Context contexto { get; set; }
        public async Task<VendasCab> enviaCab(VendasCab Cab, Android.Content.Context Contexto)
        {
            try
            {
                contexto = Contexto;
                // Shoe-store and Crediario sales always go to the server, even when online mode is
                // off; otherwise the header is returned unchanged.
                if (myGlobal.myConfig.trabalharOnline || myGlobal.myGetConfig.TipoPDV == tipoPDV.Crediario || myGlobal.myGetConfig.TipoPDV == tipoPDV.CALCADOS)
                {
                    // Kept before the call because the server's reply replaces the header and may
                    // carry a different person code.
                    int CodPessoaTemp = 0;
                    if (Cab.pessoa != null)
                    {
                        CodPessoaTemp = Cab.pessoa.Codigo;
                    }
                    // The local code is saved first so the local row can be found and re-keyed to
                    // the server's code afterwards.
                    int CodCabAntigo = Cab.Codigo;
                    dynamic retorno = await new CallWS(this.contexto, 30).Post<VendasCab>("Pedidos/insereCab", Cab, true);
                    if (retorno.GetType() == typeof(MsgError))
                    {
                        throw new Exception(retorno.Descricao.ToString());
                    }

                    //caso tenha inserido uma pessoa para o cabeçalho, o retorno do cabeçalho é outro objeto que inclui a pessoa caso tenha informado
                    //precisa ser tratado o retorno do server para pegar o codigo correto da pessoa que pode ter sido atualizado pelo servidor(caso nova pessoa foi inserida pelo CNPJ.
                    //neste caso a tabela local tem que ser atualizada com o código correto e atualizar a chave estrangeira na vendas cab.
                    Cab = retorno;
                    if (Cab.pessoa != null)
                    {
                        // The local person row is located by its old code and given the code the
                        // server assigned.
                        new PessoaDTO().updateField("Codigo", Cab.pessoa.Codigo.ToString(),CodPessoaTemp);
                        new VendasCabDTO().UpdatePK(CodCabAntigo, Cab.Codigo, Cab.CodPessoaDestina);
                    }
                    return await Task.FromResult(Cab);
                }
                else
                {
                    return await Task.FromResult(Cab);
                }
            }
            catch (Exception ex)
            {
                // The original stack trace is lost here; only the message survives, prefixed with
                // "error: ".
                throw new Exception("error: " + ex.Message);
            }

        }
        /// <summary>
        /// Items and their raw-material lines go out as one flat list; every entry in one call
        /// shares the same timestamp and header code.
        /// </summary>
        public async Task<List<VendasDet>> enviaItens<T>(List<VendasDet> pedidos, int codigoCab, int numeroMesa)
        {
            try
            {
                List<VendasDet> ListaPedidosTemp = new List<VendasDet>();
                DateTime agora = DateTime.Now;
                for (int i = 0; i < pedidos.Count; i++)
                {
                    pedidos[i].Agora = agora;
                    pedidos[i].CodigoCab = codigoCab;
                    // A table number of zero means no table, so the terminal number is used
                    // instead.
                    pedidos[i].CodigoComputador = numeroMesa == 0 ? Pedido.nTerminal : numeroMesa;
                    ListaPedidosTemp.Add(pedidos[i]);
                    if (pedidos[i].MateriaPrima != null)
                    {
                        for (int x = 0; x < pedidos[i].MateriaPrima.Count; x++)
                        {
                            pedidos[i].MateriaPrima[x].CodigoComputador = numeroMesa == 0 ? Pedido.nTerminal : numeroMesa;
                            pedidos[i].MateriaPrima[x].CodigoCab = codigoCab;
                            // Raw-material lines are always sent with price table 2.
                            pedidos[i].MateriaPrima[x].CodTabPreco = 2;
                            pedidos[i].MateriaPrima[x].Agora = agora;
                            ListaPedidosTemp.Add(pedidos[i].MateriaPrima[x]);
                        }
                    }
                }



                // Shoe-store and Crediario sales are sent even when online mode is off; otherwise
                // the stamped list is returned without contacting the server.
                if (myGlobal.myConfig.trabalharOnline || myGlobal.myGetConfig.TipoPDV == tipoPDV.Crediario || myGlobal.myGetConfig.TipoPDV == tipoPDV.CALCADOS)
                {
                    dynamic retorno = await new CallWS(contexto, 10).Post<List<VendasDet>>("Pedidos/insereItens", ListaPedidosTemp, true);
                    if (retorno.GetType() == typeof(MsgError))
                    {
                        throw new Exception(retorno.ToString());
                    }
                    List<VendasDet> pedidosRet = (List<VendasDet>)retorno;
                    //atualiza o código dos itens para as chaves estrangeriras de vendasdet_MatPrima.
                    if (new VendasDetDTO().UpdateRet(pedidosRet))
                    {
                        //retorna os itens para o vendas_crediario para enviar para o servidor apenas os itens que estão pendentes de envio
                        return pedidosRet;
                    }
                    else
                    {
                        // The server already holds the items at this point, so retrying would send
                        // them a second time.
                        throw new Exception("error: Pedido Enviado! Mas falha ao atualizar o retorno do servidor");
                    }

                }
                else
                {
                    return ListaPedidosTemp;
                }

            }
            catch (Exception ex)
            {
                GalvaVan.Misc.Miscelania.EscreverLog(ex.Message, ex.StackTrace, "PedidoRequest.enviaItens");
                throw;
            }

        }

        /// <summary>
        /// Returns false, without throwing, when the server rejects the payments or the local
        /// header code cannot be updated.
        /// </summary>
        public async Task<bool> enviaPgtos(List<Vendasz_Crediario> pgtos, int CodigoCabTemp, int CodigoCabServer)
        {
            //envio os dados
            dynamic retorno = await new CallWS(contexto, 10).Post<Object>("Pedidos/inserePgtos", pgtos, true);
            if (retorno.GetType() == typeof(MsgError))
            {
                return false;
            }
            else
            {
                if(new Vendasz_CrediarioDTO().UpdateCodigoCab(CodigoCabTemp, CodigoCabServer))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
