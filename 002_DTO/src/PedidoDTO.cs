/*
 * Rebuilds a sale from its header and detail rows. CarregaOrcamento runs one joined query and
 * turns the rows into a meuPedido. In it, each main item carries the raw-material rows (TipoSaida
 * P or C) that follow it. dadosImpressaoCupom builds on that result, adding customer, seller,
 * payment and address data to a dadosImpressao for a receipt. obterPedido instead assembles an
 * Entidades.Complex.Pedido from the separate VendasCab, VendasDet, Vendasz_Crediario and Pessoa
 * DTOs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DTO.AcessoDados;
using Extensions;
using System.Data;
using Entidades;
using Entidades.Complex;

namespace DTO
{
   public class PedidoDTO
    {

        /// <summary>
        /// tipoSaida goes into the SQL exactly as written, so it must carry its own quotes, as the
        /// default "'V'" does; an empty string removes the filter. Returns null when the sale has
        /// no uncancelled detail rows.
        /// </summary>
        public meuPedido CarregaOrcamento(int CodigoVC
            , string tipoSaida="'V'"
            , bool Fiscal=false
            , bool Delivery = false
            , bool Impressao = false)
        {
            
            meuPedido ped=null;
            // The seller is joined through CodigoVendedor, or through CodigoUsuario when
            // CodigoVendedor is 0. Quantities come back as absolute values. Rows are ordered by
            // detail Codigo, and the grouping loop below depends on that order.
            var vendasRap = new StringBuilder()
                .Append("SELECT U.Codigo AS CodVendedor, VC.DataVenda AS Data, VC.Troco, VC.ValorRecebido, Pes.Codigo AS CodCliente, vDet.Codigo AS CodDet, VC.ValorDesconto AS TotalDesconto, IFNULL(VC.TipoNotaE,'') AS TipoNotaE, ")
                .Append("vDet.CodTabPreco, vDet.CodigoProduto AS CodProd, P.Nome AS Produto, P.CodBarra, U.CodigoIdentificacao AS CodIDVend, VC.Agora, ")
                .Append("vDet.CodigoUsuario, vDet.Custo AS valorCusto, vDet.Venda AS valorVenda, vDet.TipoSaida, vDet.Desconto, vDet.Acrescimo, ABS(vDet.Qtd) AS Qtd, vDet.TotalItem, ")
                .Append("vDet.Frete, vDet.Seguro, vDet.Outro, VC.CodigoOperacao, vDet.SeqItem, VC.NumeroCupom, IFNULL(vDet.OBS,'') AS OBSitem, IFNULL(VC.OBS,'') AS OBSvenda, ")
                .Append("vDet.UnMedCom, vDet.UnMedTrib, vDet.QtdCom, VC.NumeroNotaE ")
                .Append("FROM Usuarios AS U INNER JOIN ")
                .Append("VendasCab AS VC ON ((CASE WHEN VC.CodigoVendedor=0 THEN VC.CodigoUsuario ELSE VC.CodigoVendedor END) = U.Codigo) INNER JOIN ")
                .Append("VendasDet AS vDet ON VC.Codigo = vDet.CodigoCab INNER JOIN ")
                .Append("Pessoas AS Pes ON VC.CodPessoaDestina = Pes.Codigo INNER JOIN ")
                .Append("Produtos AS P ON vDet.CodigoProduto = P.Codigo ")
                .Append("WHERE (vDet.Cancelado IS NULL) AND VC.Codigo=").Append(CodigoVC.ToString())
                .Append(tipoSaida.Length == 0? "" : " AND vDet.TipoSaida="+tipoSaida)
                .Append(" ORDER BY vDet.Codigo");

            DataTable dt = new mySQLite().ConsultaLista(vendasRap.ToString());
            if (dt.Rows.Count == 0)
                return null;
            else
            {
               // Header fields are read from the first row only, since every joined row repeats
               // the same VendasCab columns. DataVenda is set to today's date rather than read
               // from the stored sale.
               ped = new meuPedido();
                ped.Cab.Codigo = CodigoVC;
                ped.Cab.CodigoUsuario = dt.Rows[0]["CodigoUsuario"].ToObjectInt32();
                ped.Cab.CodPessoaDestina = dt.Rows[0]["CodCliente"].ToObjectInt32();
                ped.Cab.CodigoVendedor = dt.Rows[0]["CodVendedor"].ToObjectInt32();
                ped.Cab.DataVenda = DateTime.Now.Date;
                ped.Cab.ValorDesconto = dt.Rows[0]["TotalDesconto"].ToDecimalAndroid();
                ped.Cab.CodigoOperacao = dt.Rows[0]["CodigoOperacao"].ToObjectInt32();
                ped.Cab.NumeroCupom = dt.Rows[0]["NumeroCupom"].ToObjectInt32();
                ped.Cab.NumeroNotaE = dt.Rows[0]["NumeroNotaE"].ToObjectInt32();
                ped.Cab.CodIdentVendedor = dt.Rows[0]["CodIDVend"].ToObjectInt32();
                ped.Cab.tipoNotaE = dt.Rows[0]["tipoNotaE"].ToString();
                ped.Cab.Agora = dt.Rows[0]["Agora"].ToDateTime();
                ped.Cab.OBS = dt.Rows[0]["OBSvenda"].ToString();
                ped.Cab.ValorRecebido = dt.Rows[0]["ValorRecebido"].ToDecimalAndroid();
                ped.Cab.Troco = dt.Rows[0]["Troco"].ToDecimalAndroid();
                
                // The operation name is stored in upper case, or as an empty string when no
                // VendasCab_Operacoes row matches.
                var objT = new mySQLite().Consulta("SELECT Nome FROM VendasCab_Operacoes WHERE Codigo=" + ped.Cab.CodigoOperacao);
                ped.Cab.nomeTipoOperacao = objT == null ? "" : objT.ToString().ToUpper();
                // Holds the index of the last main item added to ped.det. Raw-material rows that
                // follow are attached to that item, so the ordering must keep each one after its
                // parent.
                int indexDet = -1;
                for (int i=0; i<dt.Rows.Count; i++)
                {
                    bool incluir = true;
                    var item = new VendasDet();
                    item.SeqItem = dt.Rows[i]["SeqItem"].ToObjectInt32();
                    item.TipoSaida= dt.Rows[i]["TipoSaida"].ToString();
                    item.CodigoProduto = dt.Rows[i]["CodProd"].ToObjectInt32();
                    item.nomeProduto = dt.Rows[i]["Produto"].ToString();
                    item.CodTabPreco = dt.Rows[i]["CodTabPreco"].ToObjectInt32();
                    item.CodBarra = dt.Rows[i]["CodBarra"].ToObjectInt64();
                    item.CodigoUsuario = dt.Rows[i]["CodigoUsuario"].ToObjectInt32();
                    item.Custo = dt.Rows[i]["valorCusto"].ToDecimalAndroid();
                    item.Venda = dt.Rows[i]["valorVenda"].ToDecimalAndroid();
                    item.Desconto = dt.Rows[i]["Desconto"].ToDecimalAndroid();
                    item.Acrescimo = dt.Rows[i]["Acrescimo"].ToDecimalAndroid();
                    item.Frete = dt.Rows[i]["Frete"].ToDecimalAndroid();
                    item.Outro = dt.Rows[i]["Outro"].ToDecimalAndroid();
                    item.Seguro = dt.Rows[i]["Seguro"].ToDecimalAndroid();
                    item.CodigoCab = CodigoVC;
                    item.Codigo = dt.Rows[i]["CodDet"].ToObjectInt32();
                    item.OBS= dt.Rows[i]["OBSitem"].ToString();
                    item.QtdCom = dt.Rows[i]["QtdCom"].ToDecimalAndroid();
                    item.Qtd = dt.Rows[i]["Qtd"].ToDecimalAndroid();
                    item.TotalItem = dt.Rows[i]["TotalItem"].ToDecimalAndroid();


                    // A negative discount is spread per unit of QtdCom and rounded to two places.
                    // For example, Desconto -3.00 with QtdCom 2 gives DiferencaUnit -1.50.
                    var nDesconto = dt.Rows[i]["Desconto"].ToDecimalAndroid();
                    if (nDesconto < 0)
                    {
                        item.DiferencaUnit = Math.Round(nDesconto / item.QtdCom, 2); 
                    }

                    // A positive surcharge is handled the same way and also replaces Acrescimo
                    // with the per-unit figure. For example, Acrescimo 5.00 over QtdCom 2 gives
                    // 2.50 in both fields. If a row has both a negative discount and a surcharge,
                    // this assignment wins.
                    if (dt.Rows[i]["Acrescimo"].ToDecimalAndroid() > 0)
                    {
                        item.DiferencaUnit = Math.Round(dt.Rows[i]["Acrescimo"].ToDecimalAndroid() / item.QtdCom,2);
                        item.Acrescimo = item.DiferencaUnit;
                    }

                    item.UnMedCom = dt.Rows[i]["UnMedCom"].ToString();
                    item.UnMedTrib = dt.Rows[i]["UnMedTrib"].ToString();

                    // Raw-material rows never enter ped.det themselves. When not printing, a
                    // component whose name contains PIZZA or LASANHA also appends its cleaned
                    // flavour name and a comma to the parent's name. For example, "PIZZA GRANDE
                    // SABOR: CALABRESA" adds " CALABRESA,".
                    if (item.TipoSaida== "P" || item.TipoSaida == "C")
                    {
                        if (!Impressao)
                        {
                            var pizza = new List<string>();
                            pizza.Add("PIZZA");
                            pizza.Add("LASANHA");
                            for (int x = 0; x < pizza.Count; x++)
                            {
                                if (item.nomeProduto.Contains(pizza[x]))
                                {
                                    ped.det[indexDet].nomeProduto += " " + removeNomeFamilia(item.nomeProduto) + ",";
                                    break;
                                }
                            }
                        }

                        ped.det[indexDet].MateriaPrima.Add(item);
                    }
                    else
                    {
                        // For delivery, the item observation is shown in the name, as "name -
                        // OBS".
                        if (Delivery)
                        {
                            item.nomeProduto = item.nomeProduto +" - "+ item.OBS;
                        }

                        if (incluir) {
                            ped.det.Add(item);
                            indexDet++;
                        }
                    }
                }

                return ped;
            }
        }

        /// <summary>
        /// Delivery and Fiscal sit in the opposite positional order here from CarregaOrcamento; the
        /// call passes them in CarregaOrcamento's order. Impressao defaults to true, so flavour
        /// names are not merged into item names. Returns null when the sale has no matching rows.
        /// </summary>
        public Entidades.dadosImpressao dadosImpressaoCupom(int CodigoCab
            ,string TipoSaida = "'V'"
            ,bool Delivery = false
            , bool Fiscal = false
            , bool Impressao = true)
        {
            
            meuPedido ped = CarregaOrcamento(CodigoCab, TipoSaida, Fiscal, Delivery, Impressao);
            if (ped == null)
                return null;

            Entidades.dadosImpressao dados = new Entidades.dadosImpressao();
            
            var cliente = new PessoaDTO().Select("Codigo", ped.Cab.CodPessoaDestina.ToString());

            var dateHora=ped.Cab.Agora;
            // The document number is NumeroCupom when tipoNotaE is empty, and NumeroNotaE
            // otherwise.
            dados.NumeroNota = (ped.Cab.tipoNotaE.Length == 0 ? ped.Cab.NumeroCupom : ped.Cab.NumeroNotaE).ToString();
            dados.HoraPedido = dateHora.ToDateTime(); 
            dados.nomeVendedor = new UsuarioDTO().Select("Codigo", ped.Cab.CodigoVendedor.ToString()).Nome;
            dados.formasPgto = new Vendasz_CrediarioDTO().SelectList(CodigoCab);
            dados.produtos = ped.det;

            dados.cliente = cliente;
            // IncluirEndPadrao is true, so element [0] is the principal address built from the
            // customer's own record, not a stored Endereco row.
            dados.endereco = new EnderecoDTO().SelectList(cliente.Codigo, tipoEndereco.Todos, true)[0];
            dados.tipoNumero = ped.Cab.nomeTipoOperacao;
            dados.cab = ped.Cab;
            dados.nomeViaImpressao = ped.Cab.OBS;
            return dados;
        }

        /// <summary>
        /// Strips size words first, then family and label words, then trims. Replace is
        /// case-sensitive and removes each word wherever it occurs, including inside other words.
        /// </summary>
        private string  removeNomeFamilia(string nomeProduto)
        {
            return removeTamanho(nomeProduto)
                .Replace("PIZZA", "")
                .Replace("LASANHA", "")
                .Replace("ACARAJE", "")
                .Replace("MACARRAO", "")
                .Replace("SABOR: ", "")
                .Replace("COBERTURA: ", "")
                .Trim();
        }

        private string removeTamanho(string nome)
        {
            return nome
                .Replace("MINI", "")
                .Replace("BROTINHO", "")
                .Replace("BROTAO", "")
                .Replace("PEQUENA", "")
                .Replace("MEDIA", "")
                .Replace("GRANDE", "")
                .Replace("FAMILIA", "")
                .Replace("EXTRA-G", "")
                .Trim();
        }

        /// <summary>
        /// Loads the header with the VendaAndamento operation code, then the details, the payments,
        /// and the customer by the header's CodPessoaDestina. FiltrarTipoSaida is compared directly
        /// with TipoSaida, so it is unquoted ("V"), unlike CarregaOrcamento's "'V'". An empty
        /// string keeps all details, including raw materials.
        /// </summary>
        public Entidades.Complex.Pedido obterPedido(int CodigoVC
           , string FiltrarTipoSaida = "V")
        {
            var ped = new Entidades.Complex.Pedido();
            ped.cab = new VendasCabDTO().Select(CodigoVC, (int)CodOPVenda.VendaAndamento);
            ped.det = new VendasDetDTO().SelectList(CodigoVC);
            ped.formasPgto= new Vendasz_CrediarioDTO().SelectList(CodigoVC);
            ped.cliente= new PessoaDTO().Select("", "", ped.cab.CodPessoaDestina);
            //retirar os itens de matérias primas.
            if (FiltrarTipoSaida.Length>0)
                ped.det = ped.det.Where(l => l.TipoSaida == FiltrarTipoSaida).ToList();

            return ped;
        }
    }
}
