/*
 * Builds a non-fiscal sale receipt as a list of text lines in LinhasImpressao. The constructor
 * fixes the item layout. On a delivery terminal it also regroups the product list and switches the
 * price model to Padrao. ImprimirCupom then runs ImprimeCupom_PrintPage, which appends the company
 * header, customer block, item table, totals, payment forms and footer in that order. Every
 * section reads the shared DadosImpressao, _modeloImpressao, tipo and myConfig, and several steps
 * write back onto objects passed in: the product list, PreContaDelivery, the printer name, the
 * customer phones and the delivery grouping flag on the configuration. LinhaImpressao wraps long
 * text to 45 columns for the customer and composition sections.
 */
using Entidades;
using Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace GalvaVan
{
    public class CupomVendaGenerico : IDisposable
    {
        /// <summary>
        /// Layout of the item table, Compacta or Detalhada; it is forced to Compacta on a delivery
        /// terminal, and a transferred copy uses the compact table whatever this holds.
        /// </summary>
        private tipoImpressao tipo;

        /// <summary>
        /// Price model read from the configuration. It selects the unit-price and total formulas in
        /// ImprimeItensNormal and the subtotal formulas in ImprimeSubTotal, and the constructor
        /// replaces it with Padrao whenever it groups items.
        /// </summary>
        private ModeloImpressaoVenda _modeloImpressao { get; set; }

        /// <summary>
        /// Output accumulated by every Imprime method in call order. It is created once in the
        /// constructor and never cleared, so calling ImprimirCupom twice appends a second receipt
        /// after the first.
        /// </summary>
        public List<string> LinhasImpressao { get; private set; }

        /// <summary>
        /// Print data handed to the constructor; before any section reads it, the constructor has
        /// refilled its product list when grouping and set PreContaDelivery and possibly
        /// nomeImpressora.
        /// </summary>
        private dadosImpressao DadosImpressao;

        /// <summary>
        /// Configuration passed to the constructor; the constructor writes
        /// Delivery.ImprimeItensAgrupados on it for every receipt built.
        /// </summary>
        private Config.getConfig myConfig;


        /// <summary>
        /// Prepares the shared state in a fixed order: layout and price model first, then delivery
        /// grouping, then the pre-bill flags. ImprimirTaxaServico wins over preContaDelivery for
        /// the flag: with both true, PreContaDelivery ends false so ImprimeSubTotal can print the
        /// service fee. The printer is still switched to ImpressoraBobina46, because that step
        /// tests the parameter, not the flag.
        /// </summary>
        public CupomVendaGenerico(Config.getConfig config, dadosImpressao _DadosImpressao, tipoImpressao Tipo, bool ImprimirTaxaServico = false, bool preContaDelivery = false)
        {
            myConfig = config;

            tipo = Tipo;

            LinhasImpressao = new List<string>();

            _modeloImpressao = config.Impressao.modeloImpressao;

            // Tipo DELIVRY, Força impressão COMPACTA
            // Já formata os dados para a pre-conta
            if (myGlobal.myGetConfig.TipoPDV == tipoPDV.DELIVERY)
            {
                // The terminal type is read from myGlobal.myGetConfig, not from the config
                // argument.
                tipo = tipoImpressao.Compacta;
                // The flag is stored on the configuration and read back just below; any other
                // terminal type resets it to false.
                myConfig.Delivery.ImprimeItensAgrupados = true;
            }
            else
                myConfig.Delivery.ImprimeItensAgrupados = false;

            // DEVE SEPARAR PRODUTOS COM COMPOSIÇÃO E SEM COMPOSIÇÃO
            // SE O ITENS A COMPOSIÇÃO NÃO SE REPETEM È NECESSÁRIO AGRUPAR OS ITENS SEM COMPOSIÇÃO
            // ITENS COM COMPOSIÇÃO NÃO SE AGRUPAM IRÂO SEMPRE IGUAIS, SEPARADAMENTE E AGRUPADOS ANTES
            // ITENS SEM COMPOSIÇÃO SE AGRUPAM QUANDO FOREM OS MESMOS E AGRUPADOS DEPOIS
            if (myConfig.Delivery.ImprimeItensAgrupados)
            {
                // Items with at least one composition entry are kept one by one, unchanged.
                var itensComComposicao = _DadosImpressao.produtos.ToList().Where(l => l.MateriaPrima.Count > 0).ToList();
                // Plain items sharing name, bar code, price, unit and exit type collapse into one
                // entry with quantity, total, discount and surcharge summed. For example, two
                // lines of the same product with QtdCom 1 and TotalItem 5.00 become one line with
                // QtdCom 2 and TotalItem 10.00. Only those key fields and the four sums are set on
                // each new entry.
                var itensSemComposicao = (from l in _DadosImpressao.produtos.ToList().Where(l => l.MateriaPrima.Count == 0).ToList()
                                          select l).GroupBy(row => new { row.nomeProduto, row.CodBarra, row.Venda, row.UnMedCom, row.TipoSaida }).Select(g => new Entidades.VendasDet
                                          {
                                              nomeProduto = g.Key.nomeProduto,
                                              CodBarra = g.Key.CodBarra,
                                              Venda = g.Key.Venda,
                                              UnMedCom = g.Key.UnMedCom,
                                              TipoSaida = g.Key.TipoSaida,
                                              QtdCom = g.Sum(x => x.QtdCom),
                                              TotalItem = g.Sum(x => x.TotalItem),
                                              Desconto = g.Sum(x => x.Desconto),
                                              Acrescimo = g.Sum(x => x.Acrescimo)
                                          }).ToList();

                // Grouping happens only on a delivery terminal, where tipo is already Compacta, so
                // this mainly steers ImprimeSubTotal into its Padrao branches for freight, other
                // costs, insurance and discount.
                _modeloImpressao = ModeloImpressaoVenda.Padrao;
                // Both queries were materialized with ToList above, so clearing the source list
                // does not empty them. The list is refilled in place with grouped plain items
                // first and composite items after them.
                _DadosImpressao.produtos.Clear();
                _DadosImpressao.produtos.AddRange(itensSemComposicao);
                _DadosImpressao.produtos.AddRange(itensComComposicao);
            }


            DadosImpressao = _DadosImpressao;
            // Set before the ImprimirTaxaServico check below, which may override it.
            DadosImpressao.PreContaDelivery = preContaDelivery;


            // Imprimir Taxa de serviço somente no carreta da pre conta
            if (ImprimirTaxaServico)
            {
                DadosImpressao.PreContaDelivery = false;
            }

            if (preContaDelivery)
            {
                DadosImpressao.nomeImpressora = myConfig.Impressao.ImpressoraBobina46;
            }
        }

        /// <summary>
        /// Runs the whole layout and reports success. Any exception thrown while building yields
        /// false, for example a zero QtdCom in a price division, or a value wider than its padding
        /// column that makes a space count negative. Whatever lines were appended before the
        /// failure remain in LinhasImpressao.
        /// </summary>
        public bool ImprimirCupom()
        {
            try
            {
                ImprimeCupom_PrintPage();

                // Five filler lines follow the body, added only when building succeeded.
                LinhasImpressao.Add(" - ");
                LinhasImpressao.Add(" - ");
                LinhasImpressao.Add(" - ");
                LinhasImpressao.Add(" - ");
                LinhasImpressao.Add(" - ");

                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }

        /// <summary>
        /// Sections are appended in a fixed order. A copy whose via name contains transferido in
        /// any letter case gets the via name, the city and the current date under the header. It
        /// always uses the compact item table and gets no subtotal, payments or footer.
        /// </summary>
        private void ImprimeCupom_PrintPage()
        {
            ImprimeCabecalhoEmpresa();
            ImprimeDadosCliente();

            if (DadosImpressao.nomeViaImpressao.ToLower().Contains("transferido"))
            {
                LinhasImpressao.Add("------------------------------------------------");
                LinhasImpressao.Add(DadosImpressao.nomeViaImpressao);
                LinhasImpressao.Add((myGlobal.pessoaEmissor.nomeCidade ?? "") + ", " + DateTime.Now.ToLongDateString());
            }

            // Atendente
            if (DadosImpressao.nomeVendedor.Length > 0)
                LinhasImpressao.Add($"OPERADOR: {DadosImpressao.nomeVendedor}   N. PEDIDO: {DadosImpressao.NumeroNota}");

            // The detailed column header is printed for both item layouts.
            ImprimeCabecalhoProdutoDetalhado();

            // ITENS
            if (DadosImpressao.nomeViaImpressao.ToLower().Contains("transferido"))
            {
                ImprimeItensCompacto();
            }
            else
            {
                if (tipo == tipoImpressao.Compacta) ImprimeItensCompacto();
                if (tipo == tipoImpressao.Detalhada) ImprimeItensNormal();
            }

            // Qtd Itens
            int qtdeItens = DadosImpressao.produtos.Count();
            // Counts list entries, not quantities: a grouped entry with QtdCom 3 counts as one
            // item.
            LinhasImpressao.Add($"Qtd Itens:{qtdeItens}");

            // SubTotal, Descontos e Formas de Pgto
            if (!DadosImpressao.nomeViaImpressao.ToLower().Contains("transferido"))
            {
                ImprimeSubTotal();
                ImprimeFormasPgto();
                ImprimeRodape();
            }
        }

        /// <summary>
        /// Prints one right-aligned line per instalment of a credit payment. The plan is looked up
        /// by the sale's CodigoParcelamento, and its Parcelamento text holds day offsets separated
        /// by slashes. Offsets divisible by 30 become whole months and others plain days, so
        /// 30/45/60 yields the sale date plus one month, plus 45 days and plus two months.
        /// </summary>
        private void ImprimirParcelamento(decimal valor)
        {
            Config.planosPgto cp = myConfig.parcelamentos.FirstOrDefault(l => l.ID == DadosImpressao.cab.CodigoParcelamento);

            string[] parcelas = cp.Parcelamento.Split('/');

            List<DateTime> listaDatas = new List<DateTime>();

            DateTime dia = DadosImpressao.cab.DataVenda;

            decimal valorRestante = valor;
            // Every instalment except the last prints this share, rounded to cents.
            decimal divide = Math.Round(valorRestante / parcelas.Length.ToDecimalAndroid(), 2);

            for (int i = 0; i < parcelas.Length; i++)
            {
                //Verifica se a parcela é múltiplo de 30 = meses, senão soma os dias
                if (parcelas[i].ToInt32() % 30 == 0)
                {
                    // An offset of 0 also passes the multiple-of-30 test and prints the sale date
                    // itself.
                    listaDatas.Add(dia.AddMonths(parcelas[i].ToInt32() / 30));
                }
                else
                {
                    listaDatas.Add(dia.AddDays(parcelas[i].ToInt32()));
                }

                // The last instalment prints whatever amount remains instead of the rounded share.
                if ((i + 1).Equals(parcelas.Length))
                    divide = valorRestante;

                // Dates print as day/month/year and amounts with two decimals, using the current
                // culture's separators.
                string texto_Linha = listaDatas[i].ToDateTime().ToString("dd/MM/yyyy") + "  -  " + divide.ToString("N2");

                // The running remainder falls by the share rounded to cents, so the last
                // instalment absorbs the fractions. With 100.00 over three instalments, the first
                // two print 33.33 and the last receives the exact remainder, 33.34.
                valorRestante -= divide;

                // Left padding brings each line to 40 characters.
                LinhasImpressao.Add(new string(' ', 40 - texto_Linha.Length) + texto_Linha);
            }
        }
        /// <summary>
        /// Prints the issuer's trade name, address, city and phones, each cut or centred within 46
        /// columns, then two blank lines. Text longer than 45 characters is cut to its first 46.
        /// Shorter text gets (46 - length) / 2 leading spaces, so a 20-character name gets 13.
        /// </summary>
        private void ImprimeCabecalhoEmpresa()
        {
            //Nome Filial
            string emp = myGlobal.pessoaEmissor.Endereco ?? "";
            string nomeFantasia = myGlobal.pessoaEmissor.Apelido ?? "";
            string TelCom = myGlobal.pessoaEmissor.TelComercial ?? "";
            string TelResid = myGlobal.pessoaEmissor.TelResid ?? "";
            string telComEresid = TelCom + "    " + TelResid;
            string nomeCidade = myGlobal.pessoaEmissor.nomeCidade ?? "";

            if (emp.Length > 45)
            {
                emp = emp.Substring(0, 46);
            }
            else
            {
                emp = new string(' ', (46 - emp.Length) / 2) + emp;
            }
            if (nomeFantasia.Length > 45)
            {
                nomeFantasia = nomeFantasia.Substring(0, 46);
            }
            else
            {
                nomeFantasia = new string(' ', (46 - nomeFantasia.Length) / 2) + nomeFantasia;
            }
            if (telComEresid.Length > 45)
            {
                telComEresid = telComEresid.Substring(0, 46);
            }
            else
            {
                telComEresid = new string(' ', (46 - telComEresid.Length) / 2) + telComEresid;
            }
            if (nomeCidade.Length > 45)
            {
                nomeCidade = nomeCidade.Substring(0, 46);
            }
            else
            {
                nomeCidade = new string(' ', (46 - nomeCidade.Length) / 2) + nomeCidade;
            }

            //PRINCIPAL
            if (nomeFantasia.Length > 0)
                LinhasImpressao.Add(nomeFantasia);

            // An empty field is still padded to 23 spaces, so these length tests always pass and
            // every header line is printed.
            if (emp.Length > 0)
                LinhasImpressao.Add(emp);

            if (nomeCidade.Length > 0)
                LinhasImpressao.Add(nomeCidade);

            if (telComEresid.Length > 0)
                LinhasImpressao.Add(telComEresid);

            LinhasImpressao.Add("");
            LinhasImpressao.Add("");
        }
        /// <summary>
        /// Formats each non-null phone as area-digit groups: ten digits such as 1132345678 become
        /// 11-3234-5678, eleven such as 71988887777 become 71-98888-7777. The formatted value is
        /// written back onto the customer object, so a second call sees the dashes and leaves them
        /// unchanged.
        /// </summary>
        private string obterTelefones()
        {
            StringBuilder sb = new StringBuilder();

            // Null numbers are skipped. Each kept number is followed by a space, so the result
            // ends in a space that ImprimeDadosCliente trims before wrapping.
            if (DadosImpressao.cliente.TelComercial != null)
            {
                DadosImpressao.cliente.TelComercial = Regex.Replace(DadosImpressao.cliente.TelComercial, @"(\d{2})(\d{4,5})(\d{4})", "$1-$2-$3");
                sb.Append(DadosImpressao.cliente.TelComercial).Append(" ");
            }

            if (DadosImpressao.cliente.TelResid != null)
            {
                DadosImpressao.cliente.TelResid = Regex.Replace(DadosImpressao.cliente.TelResid, @"(\d{2})(\d{4,5})(\d{4})", "$1-$2-$3");
                sb.Append(DadosImpressao.cliente.TelResid).Append(" ");
            }

            if (DadosImpressao.cliente.Celular1 != null)
            {
                DadosImpressao.cliente.Celular1 = Regex.Replace(DadosImpressao.cliente.Celular1, @"(\d{2})(\d{4,5})(\d{4})", "$1-$2-$3");
                sb.Append(DadosImpressao.cliente.Celular1).Append(" ");
            }

            if (DadosImpressao.cliente.Celular2 != null)
            {
                DadosImpressao.cliente.Celular2 = Regex.Replace(DadosImpressao.cliente.Celular2, @"(\d{2})(\d{4,5})(\d{4})", "$1-$2-$3");
                sb.Append(DadosImpressao.cliente.Celular2).Append(" ");
            }

            return sb.ToString();
        }
        /// <summary>
        /// Prints the customer's name, CPF, phones, address, reference point, and neighbourhood
        /// with city, each wrapped through LinhaImpressao until no text remains. Dashed lines
        /// follow the phones and the address.
        /// </summary>
        private void ImprimeDadosCliente()
        {
            // Codes of 2 and below, including zero and negatives, skip the whole block, address
            // included.
            if (DadosImpressao.cliente.Codigo <= 2)
            {
                return;
            }

            // Called before the name is printed; it also rewrites the customer's phone fields with
            // dashes.
            string cliente_telefones = obterTelefones();

            string cliente_nome = DadosImpressao.cliente.Nome;
            string cliente_telefone = cliente_telefones;

            // An empty name adds no line; unlike the fields below, the name pieces are passed to
            // LinhaImpressao without Trim.
            while (cliente_nome.Length > 0)
            {
                string impressao = LinhaImpressao(cliente_nome, out cliente_nome);
                LinhasImpressao.Add(impressao);
            }

            // CPF is printed as stored, on a single line.
            LinhasImpressao.Add(" CPF: " + DadosImpressao.cliente.CPF);

            while (cliente_telefone.Length > 0)
            {
                // Trimming before each call drops leading spaces at a break and the trailing space
                // left by obterTelefones.
                string impressao = LinhaImpressao(cliente_telefone.Trim(), out cliente_telefone);
                LinhasImpressao.Add(impressao);
            }

            LinhasImpressao.Add("------------------------------------------------");
            ////////////Endereço Cliente //////////////

            string endereco = DadosImpressao.endereco.Endereco + ", " + DadosImpressao.endereco.Numero;
            // Address and number are joined with a comma even when both are empty, so this loop
            // always prints at least one line.
            while (endereco.Length > 0)
            {
                string impressao = LinhaImpressao(endereco.Trim(), out endereco);
                LinhasImpressao.Add(impressao);
            }

            string pontoRef = "Ponto Ref: " + DadosImpressao.endereco.PontoRef;
            while (pontoRef.Length > 0)
            {
                string impressao = LinhaImpressao(pontoRef.Trim(), out pontoRef);
                LinhasImpressao.Add(impressao);
            }

            // The city is upper-cased; the label's leading space is removed by the Trim on the
            // first pass.
            string bairroCidade = " Bairro: " + DadosImpressao.endereco.Bairro + ", " + DadosImpressao.endereco.Cidade.ToUpper();
            while (bairroCidade.Length > 0)
            {
                string impressao = LinhaImpressao(bairroCidade.Trim(), out bairroCidade);
                LinhasImpressao.Add(impressao);
            }

            LinhasImpressao.Add("------------------------------------------------");
        }
        /// <summary>
        /// The 46 columns of this header match the first row of ImprimeItensNormal: a 14-character
        /// code plus a 32-character description.
        /// </summary>
        private void ImprimeCabecalhoProdutoDetalhado()
        {
            LinhasImpressao.Add("----------------------------------------------");
            LinhasImpressao.Add("CODIGO     VALOR UNIT    QTDE      VALOR TOTAL");
            LinhasImpressao.Add("----------------------------------------------");
        }
        private void ImprimeCabecalhoProdutoResumido()
        {
            LinhasImpressao.Add("----------------------------------------------");
            LinhasImpressao.Add("CODIGO     PRODUTO          QTDE    VALOR UNIT");
            LinhasImpressao.Add("----------------------------------------------");
        }

        // ITENS DE VENDA
        private void ImprimeItensNormal()
        {
            // Prints two lines per product. The first holds the bar code padded to 14 columns and
            // the name cut or padded to 32. The second holds the unit price right-aligned in 15,
            // the quantity right-aligned in 10 followed by a space and the unit, and the line
            // total right-aligned in 16.
            for (int i = 0; i < DadosImpressao.produtos.Count; i++)
            {
                VendasDet produto = DadosImpressao.produtos[i];
                // The default unit price adds the per-unit surcharge rounded to cents; with Venda
                // 10.00, Acrescimo 1.00 and QtdCom 3 this gives 10.33 and a total of 30.99.
                decimal venda = produto.Venda + Math.Round(produto.Acrescimo / produto.QtdCom, 2);
                string itemID = produto.CodBarra.ToString();
                string descricaoProduto = produto.nomeProduto;
                string imprimir_venda = venda.ToString("N2");
                string imprimir_qtdVenda = produto.QtdCom.ToString();
                string imprimir_vlTotal = (venda * produto.QtdCom).ToString("N2");
                string unMedPro = produto.UnMedCom;

                if (_modeloImpressao == ModeloImpressaoVenda.Padrao)
                {
                    // Padrao keeps the surcharge share unrounded until formatting: the same item
                    // still prints 10.33, but 10.3333… times 3 formats as a total of 31.00.
                    decimal vendaSemArredondar = produto.Venda + produto.Acrescimo / produto.QtdCom;
                    imprimir_venda = vendaSemArredondar.ToString("N2");

                    imprimir_vlTotal = (vendaSemArredondar * produto.QtdCom).ToString("N2");
                }

                if (_modeloImpressao == ModeloImpressaoVenda.NfceVendaComDesconto)
                {
                    // This model adds the item's Desconto to both the unit price and the line
                    // total alongside the surcharge, and rounds the total to cents.
                    imprimir_venda = (produto.Venda + produto.Acrescimo / produto.QtdCom + produto.Desconto / produto.QtdCom).ToString("N2");
                    imprimir_vlTotal = Math.Round((produto.Venda * produto.QtdCom) + produto.Acrescimo + produto.Desconto, 2).ToString("N2");
                }

                // Codes shorter than 14 are padded; longer ones are kept whole and push the
                // description to the right.
                if (itemID.Length < 14)
                {
                    itemID += new string(' ', 14 - itemID.Length);
                }

                if (descricaoProduto.Length > 32)
                {
                    descricaoProduto = descricaoProduto.Substring(0, 32);
                }
                else
                {
                    descricaoProduto += new string(' ', 32 - descricaoProduto.Length);
                }

                LinhasImpressao.Add($"{itemID}{descricaoProduto}");

                imprimir_venda = new string(' ', 15 - imprimir_venda.Length) + imprimir_venda;
                imprimir_qtdVenda = new string(' ', 10 - imprimir_qtdVenda.Length) + imprimir_qtdVenda + " " + unMedPro;
                imprimir_vlTotal = new string(' ', 16 - imprimir_vlTotal.Length) + imprimir_vlTotal;

                LinhasImpressao.Add($"{imprimir_venda}{imprimir_qtdVenda}{imprimir_vlTotal}");
            }
        }
        /// <summary>
        /// Prints one 45-column line per product, followed by its composition lines from
        /// ImprimeComposicaoDelivery. The line holds the code in 7 columns, the name in 20, the
        /// quantity right-aligned in 9 and the total right-aligned in 9. The total uses the same
        /// cent-rounded surcharge as the default detailed formula.
        /// </summary>
        private void ImprimeItensCompacto()
        {
            for (int i = 0; i < DadosImpressao.produtos.Count; i++)
            {
                VendasDet produto = DadosImpressao.produtos[i];

                //ITEM CODIGO - DESCRIÇÃO
                string itemID = produto.CodBarra.ToString();
                string descricaoProduto = produto.nomeProduto;

                //VALORES
                decimal venda = produto.Venda + Math.Round(produto.Acrescimo / produto.QtdCom, 2);
                string imprimir_vlTotal = (venda * produto.QtdCom).ToString("N2");
                string imprimir_qtdVenda = produto.QtdCom.ToString();

                //Buscando no Nome do Produto a palavra " - " para poder separar se tem o sabor da pizza ou algo a mais no nome
                string procuraPontoTraco = " - ";
                int indexPontotraco = descricaoProduto.IndexOf(procuraPontoTraco);
                // Names over 20 characters are cut at the first ' - ' when it appears before index
                // 19, otherwise at 19. PIZZA GRANDE - CALABRESA has 24 characters with ' - ' at
                // index 12, so it becomes PIZZA GRANDE padded to 20. Names of 20 or fewer
                // characters are never cut, even when they contain the dash.
                int tamMaxNome = (indexPontotraco == -1 ? 19 : (indexPontotraco > 19) ? 19 : indexPontotraco);

                if (descricaoProduto.Length > 20)
                {
                    descricaoProduto = descricaoProduto.Substring(0, tamMaxNome);
                }
                if (descricaoProduto.Length < 21)
                {
                    descricaoProduto += new string(' ', 20 - descricaoProduto.Length);
                }
                // Together with the padding below, this makes the code exactly 7 characters.
                if (itemID.Length > 7)
                {
                    itemID = itemID.Substring(0, 7);
                }
                if (itemID.Length < 8)
                {
                    itemID += new string(' ', 7 - itemID.Length);
                }

                imprimir_vlTotal = new string(' ', 9 - imprimir_vlTotal.Length) + imprimir_vlTotal;
                imprimir_qtdVenda = new string(' ', 9 - imprimir_qtdVenda.Length) + imprimir_qtdVenda;

                LinhasImpressao.Add(itemID + descricaoProduto + imprimir_qtdVenda + imprimir_vlTotal);

                ImprimeComposicaoDelivery(DadosImpressao.produtos[i]);
            }
        }
        /// <summary>
        /// Adds one indented line per named composition entry, but only when
        /// ImprimirComposicaoProduto is on. A fixed marker text is stripped from each entry's OBS.
        /// When the OBS contains a semicolon, the part before it goes ahead of the cleaned name and
        /// the part after it follows with ' - '. OBS 1/2 ;SEM CEBOLA on PIZZA GRANDE CALABRESA
        /// gives 1/2 CALABRESA - SEM CEBOLA.
        /// </summary>
        private void ImprimeComposicaoDelivery(VendasDet itemAtual)
        {
            if (myConfig.Delivery.ImprimirComposicaoProduto)
            {

                string observacaoPizza = itemAtual.OBS;

                if (observacaoPizza == null)
                {
                    observacaoPizza = "";
                }

                if (observacaoPizza.Length > 0)
                    observacaoPizza = " < " + observacaoPizza.ToUpper().Trim() + " >";

                if (itemAtual.MateriaPrima != null)
                {
                    for (int i = 0; i < itemAtual.MateriaPrima.Count; i++)
                    {
                        string acomp = "";

                        observacaoPizza = (itemAtual.MateriaPrima[i].OBS == null ? "" : itemAtual.MateriaPrima[i].OBS).Replace("0 F - ;", "");

                        string largura_Observacao = "";

                        // Entries without a name print nothing, even when they carry a note.
                        if (itemAtual.MateriaPrima[i].nomeProduto != null)
                        {
                            if (observacaoPizza.Length > 0)
                            {
                                if (observacaoPizza.Contains(";"))
                                {
                                    // Only the first two pieces are used, so text after a second
                                    // semicolon is dropped.
                                    string[] anota = observacaoPizza.Split(';');
                                    if (anota[1].Trim().Length > 0)
                                    {
                                        anota[1] = " - " + anota[1];

                                    }
                                    largura_Observacao = anota[0] + removeNomeFamilia(itemAtual.MateriaPrima[i].nomeProduto.ToUpper()) + acomp + anota[1];

                                }
                                else
                                {
                                    // Without a semicolon, the whole note follows the cleaned name
                                    // after ' - '.
                                    largura_Observacao = removeNomeFamilia(itemAtual.MateriaPrima[i].nomeProduto.ToUpper()) + acomp + " - " + observacaoPizza;
                                }
                            }
                            else
                            {
                                largura_Observacao = removeNomeFamilia(itemAtual.MateriaPrima[i].nomeProduto.ToUpper()) + acomp;
                            }

                            largura_Observacao = largura_Observacao.Replace("XX - ", "");

                            while (largura_Observacao.Length > 0)
                            {
                                string impressao = LinhaImpressao(largura_Observacao, out largura_Observacao);
                                // Each wrapped piece gets the prefix, so continuation lines are
                                // indented as well.
                                LinhasImpressao.Add("   > " + impressao);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Prints the non-fiscal notice, subtotal, optional service fee, extra charges, note total,
        /// received amount, change and remaining balance. The subtotal formula depends on
        /// _modeloImpressao. NfceVenda sums TotalItem and ignores freight, other costs and
        /// insurance. NfceVendaComDesconto adds each item's Desconto and then clears the discount.
        /// Every other model sums Venda times QtdCom rounded to cents, plus Acrescimo.
        /// </summary>
        private void ImprimeSubTotal()
        {
            LinhasImpressao.Add("------------------------------------------------");
            LinhasImpressao.Add("    ESTE DOCUMENTO NAO TEM VALIDADE FISCAL      ");
            // Totais
            LinhasImpressao.Add("------------------------------------------------");

            decimal decDesconto = Math.Round(DadosImpressao.produtos.Sum(x => x.Desconto), 2);
            decimal decOutroValor = Math.Round(DadosImpressao.produtos.Sum(x => x.Outro), 2);
            decimal decFrete = Math.Round(DadosImpressao.produtos.Sum(x => x.Frete), 2);
            decimal decSeguro = Math.Round(DadosImpressao.produtos.Sum(x => x.Seguro), 2);
            decimal decValorTaxaServico = 0;

            // Forma de Pagamentos
            decimal formasPgto = 0;
            if (DadosImpressao.formasPgto != null)
            {
                formasPgto = DadosImpressao.formasPgto.Sum(x => x.Valor);
            }

            decimal _restoAPagar = 0;

            // The discount is shown as a positive amount and subtracted later; the NfceVenda
            // branch below recomputes it without Abs.
            decDesconto = Math.Abs(decDesconto);

            if (_modeloImpressao == ModeloImpressaoVenda.NfceVenda)
            {
                decDesconto = Math.Round(DadosImpressao.produtos.Sum(x => x.Desconto), 2);
                decOutroValor = 0;
                decFrete = 0;
                decSeguro = 0;
            }

            // Valores TOTAL
            decimal valorTotal = 0;

            if (_modeloImpressao == ModeloImpressaoVenda.NfceVenda)
            {
                valorTotal = DadosImpressao.produtos.Sum(x => x.TotalItem);
            }
            else
            {
                valorTotal = DadosImpressao.produtos.Sum(x => Math.Round(x.Venda * x.QtdCom, 2) + x.Acrescimo);
            }

            if (_modeloImpressao == ModeloImpressaoVenda.NfceVendaComDesconto)
            {
                valorTotal = DadosImpressao.produtos.Sum(x => Math.Round(x.Venda * x.QtdCom, 2) + x.Acrescimo + x.Desconto);
                decDesconto = 0;
            }

            // Subtotal minus the sum of payment lines; with no payment list this equals the
            // subtotal, so no remaining-balance line is printed.
            _restoAPagar = valorTotal - formasPgto;

            string valorDesconto = decDesconto.ToString("N2");
            string valorCredito = valorTotal.ToString("N2");
            string valorOutro = decOutroValor.ToString("N2");
            string valorFrete = decFrete.ToString("N2");
            string valorSeguro = decSeguro.ToString("N2");

            valorCredito = new string(' ', 12 - valorCredito.Length) + valorCredito;
            valorDesconto = new string(' ', 12 - valorDesconto.Length) + valorDesconto;
            valorFrete = new string(' ', 12 - valorFrete.Length) + valorFrete;
            valorSeguro = new string(' ', 12 - valorSeguro.Length) + valorSeguro;
            valorOutro = new string(' ', 12 - valorOutro.Length) + valorOutro;

            LinhasImpressao.Add($"        SUBTOTAL RS: { valorCredito }");

            // Only a delivery terminal with CobrarTaxaServico on and the pre-bill flag off gets
            // the fee; the constructor clears that flag when ImprimirTaxaServico is true.
            if (myGlobal.myGetConfig.TipoPDV == tipoPDV.DELIVERY && myConfig.Delivery.CobrarTaxaServico && !DadosImpressao.PreContaDelivery)
            {
                // Ten percent of the subtotal, rounded by Math.Round's default to-even rule: 87.45
                // gives 8.745, which rounds to 8.74.
                decValorTaxaServico = Math.Round((valorTotal * 10) / 100, 2);
                string ImprimeValorTaxaServico = decValorTaxaServico.ToString("N2");
                ImprimeValorTaxaServico = new string(' ', 12 - ImprimeValorTaxaServico.Length) + ImprimeValorTaxaServico;
                LinhasImpressao.Add($"OPCIONAL SERVICO RS: { ImprimeValorTaxaServico }");
            }
            LinhasImpressao.Add("------------------------------------------------");

            // Extra charges appear only in these two models, each only when positive. The discount
            // line is further limited to models other than NfceVendaComDesconto, where the
            // discount is already zero.
            if (_modeloImpressao == ModeloImpressaoVenda.Padrao || _modeloImpressao == ModeloImpressaoVenda.NfceVendaComDesconto)
            {
                if (decFrete > 0)
                { LinhasImpressao.Add($"           FRETE RS: { valorFrete }"); }

                if (decOutroValor > 0)
                { LinhasImpressao.Add($"    OUTRAS DESP. RS: { valorOutro }"); }

                if (decSeguro > 0)
                { LinhasImpressao.Add($"          SEGURO RS: { valorSeguro }"); }

                if (!_modeloImpressao.Equals(ModeloImpressaoVenda.NfceVendaComDesconto))
                {
                    if (decDesconto > 0)
                    {
                        LinhasImpressao.Add($"        DESCONTO RS: { valorDesconto }");
                    }
                }
            }

            LinhasImpressao.Add("------------------------------------------------");

            // NfceVendaComDesconto always prints a note total that includes freight, insurance and
            // other costs. The other models print it only when there is a discount or a service
            // fee, as subtotal plus fee and extras minus discount.
            if (_modeloImpressao == ModeloImpressaoVenda.NfceVendaComDesconto)
            {
                decimal valorTotalRecalculado = valorTotal + decFrete + decSeguro + decOutroValor;
                LinhasImpressao.Add($"   TOTAL DA NOTA RS: {valorTotalRecalculado.FormataMoeda()}");
            }
            else
                if (decDesconto > 0 || decValorTaxaServico > 0)
            {
                valorCredito = (valorTotal + decValorTaxaServico + decFrete + decOutroValor + decSeguro - decDesconto).FormataMoeda();
                valorCredito = new string(' ', 12 - valorCredito.Length) + valorCredito;

                LinhasImpressao.Add($"   TOTAL DA NOTA RS: { valorCredito }");
            }

            // Imprimir recebimento e Troco
            if (DadosImpressao.cab.ValorRecebido.ToDecimalAndroid() > 0)
            {
                // Received amount and change come from the sale header and print only when they
                // convert to a positive decimal.
                string imprimeRecebimento = DadosImpressao.cab.ValorRecebido.FormataMoeda();
                imprimeRecebimento = new string(' ', 12 - imprimeRecebimento.Length) + imprimeRecebimento;
                LinhasImpressao.Add($"  VALOR RECEBIDO RS: { imprimeRecebimento }");
            }

            if (DadosImpressao.cab.Troco.ToDecimalAndroid() > 0)
            {
                string imprimeTroco = DadosImpressao.cab.Troco.FormataMoeda();
                imprimeTroco = new string(' ', 12 - imprimeTroco.Length) + imprimeTroco;
                LinhasImpressao.Add($"          TROCO RS: { imprimeTroco }");
            }

            // Printed only for a partial payment: a positive balance that differs from the
            // subtotal means some payment was recorded. With a subtotal of 100.00 and payments of
            // 40.00 it prints 60.00, plus any extras and fee, minus the discount.
            if (_restoAPagar > 0 && _restoAPagar != valorTotal)
            {
                string imprimeRestoAPagar = (valorTotal + decFrete + decOutroValor + decSeguro + decValorTaxaServico - decDesconto - formasPgto).FormataMoeda();
                imprimeRestoAPagar = new string(' ', 12 - imprimeRestoAPagar.Length) + imprimeRestoAPagar;
                LinhasImpressao.Add($"RESTANTE A PAGAR RS: { imprimeRestoAPagar }");
            }
        }
        /// <summary>
        /// Lists each payment with its name and amount. When FormaPgto equals
        /// FormasPgtoEnum.Crediario, the instalment lines follow directly below that payment. The
        /// sale note, if any, comes next, then a blank separator line.
        /// </summary>
        private void ImprimeFormasPgto()
        {
            //----------------------------------------------
            //                        ( F  O  R  M  A  S    D  E    P  G  T  O )

            if (DadosImpressao.formasPgto != null)
            {
                if (DadosImpressao.formasPgto.Count > 0)
                {
                    LinhasImpressao.Add(" = = = = = = FORMAS DE PGTO = = = = = = ");

                    for (int i = 0; i < DadosImpressao.formasPgto.Count; i++)
                    {
                        Vendasz_Crediario pgt = DadosImpressao.formasPgto[i];

                        string frm = pgt.Forma_Pgto;
                        string vlr = pgt.Valor.FormataMoeda();

                        // Payment names are right-aligned to 35 columns and amounts to 8; a longer
                        // amount (10.000,00 or more) is printed whole.
                        frm = new string(' ', 35 - frm.Length) + frm;
                        vlr = vlr.PadLeft(8);

                        LinhasImpressao.Add(frm + " " + vlr);

                        //imprimir parcelamento
                        if (DadosImpressao.formasPgto[i].FormaPgto == (int)FormasPgtoEnum.Crediario)
                            ImprimirParcelamento(pgt.Valor);
                    }
                }
            }
            //Observações
            if ((DadosImpressao.cab.OBS ?? "").Length > 0)
            {
                // The obs_rodape= marker is removed from the note before it is printed.
                LinhasImpressao.Add("OBS: " + DadosImpressao.cab.OBS.Replace("obs_rodape=", ""));
            }

            LinhasImpressao.Add(" ");
        }
        /// <summary>
        /// Appends the configured closing message, the exchange-period lines when the period is
        /// positive, and the issuer's city with the sale date.
        /// </summary>
        private void ImprimeRodape()
        {
            //-----------------------------------------------
            //                       ( M  E  N  S  A  G  E  M    F  I  N  A  L )
            if (myConfig.MensagemFinalCupom.Length > 0)
            {
                // The line break sits inside the same list entry, ahead of the message.
                LinhasImpressao.Add("\n" + myConfig.MensagemFinalCupom);
            }
            // PRAZO DE TROCA
            if (myConfig.PrazoTrocaProduto_Dias > 0)
            {
                // Days are formatted with at least two digits, so 7 prints as 07 and 120 as 120.
                LinhasImpressao.Add($"PRAZO PARA TROCA DE PRODUTO: {myConfig.PrazoTrocaProduto_Dias.ToString("00")} Dias");
                // The deadline counts from today's date, not from the sale date used below.
                LinhasImpressao.Add($"Ou seja, {DateTime.Now.Date.AddDays(myConfig.PrazoTrocaProduto_Dias).ToLongDateString()}{Environment.NewLine}");
            }
            //-----------------------------------------------
            //                       ( D  A  T  A )

            DateTime diaCupom = DadosImpressao.cab.DataVenda;

            string data = diaCupom.ToLongDateString();
            string cidade = myGlobal.pessoaEmissor.nomeCidade ?? "";

            LinhasImpressao.Add(cidade + ", " + data);
            LinhasImpressao.Add($"OBRIGADO E VOLTE SEMPRE!");
        }

        /// <summary>
        /// Releases nothing; it only lets the class be used in a using block.
        /// </summary>
        public void Dispose()
        {
        }

        ////////////////////////
        ////////////////////////
        // FUNÇOES DE APOIO AO CUPOM
        ////////////////////////
        ////////////////////////

        private string removeNomeFamilia(string nomeProduto)
        {
            // Strips size words first, then family words and label prefixes, and trims. Replace is
            // case-sensitive, which is why callers upper-case the name first. PIZZA GRANDE
            // CALABRESA becomes CALABRESA.
            string nomeSemTamanho = removeTamanho(nomeProduto);

            return nomeSemTamanho.Replace("PIZZA", "")
                                 .Replace("LASANHA", "")
                                 .Replace("ACARAJE", "")
                                 .Replace("MACARRAO", "")
                                 .Replace("SABOR: ", "")
                                 .Replace("COBERTURA: ", "").Trim();

        }
        private string removeTamanho(string nome)
        {
            // Replace removes every occurrence of each word, including occurrences inside longer
            // words.
            string nomeSemTamanho = nome.Replace("MINI", "").Replace("BROTINHO", "").Replace("BROTAO", "").Replace("PEQUENA", "").Replace("MEDIA", "").Replace("GRANDE", "").Replace("FAMILIA", "").Replace("EXTRA-G", "");

            return nomeSemTamanho.Trim();
        }

        //LAYOUT NOVO
        public string LinhaImpressao(string input, out string restante)
        {
            int lenInput = input.Length;

            string output = "";

            // Lines of 46 or more characters are split after 45 characters, leaving a free column.
            // Example: 100 characters print as 45, 45 and 10. The remainder returned in restante is
            // empty once all the text has been printed.
            int tamMaxLinha = 46;

            int quebra = tamMaxLinha;

            // Text of 45 characters or fewer is returned whole; exactly 46 characters split into
            // 45 and a one-character remainder.
            if (lenInput < quebra)
            {
                output = input;
                restante = "";
            }
            else
            {
                output = input.Substring(0, quebra - 1);
                restante = input.Substring(quebra - 1);
            }

            return output;
        }
    }
}
