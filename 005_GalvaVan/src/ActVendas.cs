/*
 * Runs a point-of-sale sale for one client. A product found by typed code or by the product search
 * becomes an item row in the local sale tables. After each change, carregarPedido reads the order
 * back, redraws the grid and totals, and rewrites or deletes the order file. The header is created
 * by AdicionarProduto only when the first item is added, so pedidoAtual.cab.Codigo of 0 means no
 * header exists yet. BtnFinalizar_Click collects a payment method and plan; Finalizar then sends
 * the header and items through one PedidoRequest, stores the payment and, on credit, one title per
 * instalment, calls UpdateRet on the header and locks the screen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DTO;
using DTO.AcessoDados;
using Entidades;
using Extensions;
using GalvaVan.Helpers;
using GalvaVan.Misc;
using GalvaVan.ModelsUI;
using GalvaVan.Request;
using ModelView;
using Newtonsoft.Json;

namespace GalvaVan
{
    /// <summary>
    /// PDV sale of the client in "jsonItem". While it is open the order is in the local tables,
    /// its header with CodigoOperacao 5 (VENDA EM ANDAMENTO), and in its XML file in
    /// /sdcard/VirtualStore/Pedidos, which the PDV home counts. Finishing marks the header as sold
    /// (CodigoOperacao 1) and removes the file.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class ActVendas : Activity
    {
        /// <summary>
        /// The order being sold: client, header (cab) and items (det). cab.Codigo stays 0 until the
        /// first item inserts the header, and det is replaced by whatever carregarPedido reads
        /// back.
        /// </summary>
        Entidades.Complex.Pedido pedidoAtual { get; set; }
        /// <summary>
        /// An empty path means not yet known; carregarPedido then builds it from the header code,
        /// so header 42 gives /sdcard/VirtualStore/Pedidos/42.xml.
        /// </summary>
        string fileNameXML { get; set; }
        /// <summary>
        /// Rebuilt on every carregarPedido; its SelectedItem.SeqItem is what maps a tapped row back
        /// to an item in pedidoAtual.det.
        /// </summary>
        myListView<PedidoItens01> gridPed;
        EditText txtCodProduto, txtQuantidade;
        TextView txtSubTotal, txtDesconto, txtTotal;
        LinearLayout linPesqProd;
        Button btnProcuraProdutos, btnFinalizar;
        /// <summary>
        /// Subtotal plus discount plus surcharge as last computed by carregarPedido; the finish
        /// popup and Finalizar use this stored value instead of reading the tables again.
        /// </summary>
        decimal totalPedido;
        /// <summary>
        /// Set when Finalizar completes; from then on, tapping a grid row no longer opens the item
        /// editor.
        /// </summary>
        bool finalizado;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TelaVendas);
            ActionBar.Hide();

            // The header code inside this JSON decides whether the sale already exists in the
            // tables (non-zero) or starts empty (0).
            pedidoAtual = JsonConvert.DeserializeObject<Entidades.Complex.Pedido>(Intent.GetStringExtra("jsonItem"));
            // A missing extra becomes empty, which carregarPedido reads as a request to name the
            // file after the header.
            fileNameXML = Intent.GetStringExtra("fileNameXML") ?? "";

            FindViewById<TextView>(Resource.Id.tvNomeCliente).Text = pedidoAtual.cliente.Nome;
            linPesqProd = FindViewById<LinearLayout>(Resource.Id.linPesqProd);
            txtCodProduto = FindViewById<EditText>(Resource.Id.txtCodProduto);
            txtQuantidade = FindViewById<EditText>(Resource.Id.txtQuantidade);
            txtSubTotal = FindViewById<TextView>(Resource.Id.txtSubTotal);
            txtDesconto = FindViewById<TextView>(Resource.Id.txtDesconto);
            txtTotal = FindViewById<TextView>(Resource.Id.txtTotal);

            FindViewById<Button>(Resource.Id.btnAddItem).Click += BtnAddItem_Click;
            btnProcuraProdutos = FindViewById<Button>(Resource.Id.btnProcuraProdutos);
            btnProcuraProdutos.Click += BtnProcuraProdutos_Click;
            btnFinalizar = FindViewById<Button>(Resource.Id.btnFinalizar);
            btnFinalizar.Click += BtnFinalizar_Click;
            FindViewById<Button>(Resource.Id.btnImprimir).Click += BtnImprimir_Click;

            // Draws the grid and totals for a resumed order; for a new order with header code 0,
            // it stops before touching any file.
            carregarPedido();
        }

        /// <summary>
        /// Back leaves the order as it is: an order with items stays in progress.
        /// </summary>
        public override void OnBackPressed()
        {
            Finish();
        }

        private void BtnAddItem_Click(object sender, EventArgs e)
        {
            // Only numeric codes are searched, as text of CodEmpresa.
            Produtos produto = null;
            if (txtCodProduto.Text.IsNumber())
            {
                produto = new ProdutoDTO().SelectCampo("CodEmpresa", "'" + txtCodProduto.Text.Trim() + "'");
            }
            // Covers both a non-numeric entry, which skips the lookup entirely, and a numeric code
            // with no matching product.
            if (produto == null)
            {
                "".AlertMsg("Produto não localizado", "OK", this);
                return;
            }
            AdicionarProduto(produto);
        }

        /// <summary>
        /// The search by name returns the chosen product's code.
        /// </summary>
        private void BtnProcuraProdutos_Click(object sender, EventArgs e)
        {
            // Tells the product search that it was opened from the sale screen; OnActivityResult
            // clears this flag again.
            Pedido.activityOrigem = Pedido.ActivityOrigem.ConsultaProdutoTelaVenda;
            StartActivityForResult(new Intent(this, typeof(Localiza.actLocalizaProduto)), 0);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Reset whatever the answer, so the PDV home's product tile opens the search for
            // looking only.
            Pedido.activityOrigem = Pedido.ActivityOrigem.Indefinido;
            if (resultCode == Result.Ok)
            {
                // The chosen product's code comes back in "CodigoProduto" and takes the same
                // AdicionarProduto path as a typed code, using the quantity field as it currently
                // stands.
                AdicionarProduto(new ProdutoDTO().Select(data.GetIntExtra("CodigoProduto", 0), 2));
            }
        }

        /// <summary>
        /// The first item writes the header. The quantity typed goes with the item (1 when the
        /// field is not a number).
        /// </summary>
        private void AdicionarProduto(Produtos produto)
        {
            // A quantity of "3" gives 3; empty or non-numeric text gives 1.
            decimal qtd = txtQuantidade.Text.IsNumber() ? txtQuantidade.Text.ToDecimalAndroid() : 1;

            // Header code 0 means this is the first item of a new order, so the header row must
            // exist before an item can point to it through CodigoCab.
            if (pedidoAtual.cab.Codigo == 0)
            {
                pedidoAtual.cab.CodigoParcelamento = 1;
                pedidoAtual.cab.CodPessoaEmissor = 1;
                pedidoAtual.cab.CodPessoaDestina = pedidoAtual.cliente.Codigo;
                pedidoAtual.cab.CodigoOperacao = (int)CodOPVenda.VendaAndamento;
                pedidoAtual.cab.Agora = DateTime.Now;
                pedidoAtual.cab.DataVenda = DateTime.Now;
                pedidoAtual.cab.TipoMovimento = "S";
                pedidoAtual.cab.CodigoEmpresa = 1;
                pedidoAtual.cab.CodigoUsuario = Pedido.usuarioLogado.Codigo;
                pedidoAtual.cab.CodigoVendedor = Pedido.usuarioLogado.Codigo;
                pedidoAtual.cab.OBS = pedidoAtual.cab.OBS ?? "";
                // Insert returns the stored header with its generated Codigo. A null result stops
                // before any item is written and leaves cab.Codigo at 0, so the next add tries the
                // header again.
                VendasCab cab = new VendasCabDTO().Insert(pedidoAtual.cab);
                if (cab == null)
                {
                    "Atenção".AlertMsg("Falha ao gravar o pedido.", "OK", this);
                    return;
                }
                pedidoAtual.cab = cab;
                // The order's number, which its receipt prints, is its header's code.
                pedidoAtual.cab.NumeroCupom = cab.Codigo;
                // NumeroCupom can only be set after the insert has produced the code; both the
                // in-memory header and the table row receive it, so later sends and prints agree.
                new VendasCabDTO().updateField("NumeroCupom", cab.Codigo.ToString(), cab.Codigo);
            }

            // SeqItem continues from the highest existing sequence, not from the count: items 1, 2
            // and 4 give 5, and an empty list gives 1. TotalItem is quantity times sale price
            // rounded to cents, so 3 × 1.999 = 5.997 gives 6.00.
            VendasDet item = new VendasDet
            {
                CodigoCab = pedidoAtual.cab.Codigo,
                SeqItem = pedidoAtual.det.Count == 0 ? 1 : pedidoAtual.det.Max(l => l.SeqItem) + 1,
                CodigoProduto = produto.Codigo,
                nomeProduto = produto.Nome,
                CodBarra = produto.CodBarra,
                CodTabPreco = 2,
                CodigoUsuario = Pedido.usuarioLogado.Codigo,
                CodigoComputador = Pedido.nTerminal,
                Custo = produto.Custo,
                Venda = produto.valorVenda,
                TipoSaida = "V",
                Qtd = qtd,
                QtdCom = qtd,
                TotalItem = Math.Round(qtd * produto.valorVenda, 2),
                Agora = DateTime.Now,
                UnMedCom = produto.UNMED,
                UnMedTrib = produto.UNMED
            };
            // A failed item insert is only reported; the fields are still reset and the order
            // reloaded, so the grid shows what the table actually holds.
            if (new VendasDetDTO().Insert(item) == null)
            {
                "Atenção".AlertMsg("Falha ao gravar o item.", "OK", this);
            }
            txtCodProduto.Text = "";
            // The quantity returns to 1 after every add, so the next item does not reuse the
            // previous quantity.
            txtQuantidade.Text = "1";
            carregarPedido();
        }

        /// <summary>
        /// The items and totals are read back from the tables after every change, and the order
        /// file is written again. An order left with no items is no longer in progress.
        /// </summary>
        private void carregarPedido()
        {
            // The tables are the source of truth: det is replaced by what CarregaOrcamento returns
            // for the header code, and a null result is treated as an order with no items.
            meuPedido orcamento = new PedidoDTO().CarregaOrcamento(pedidoAtual.cab.Codigo);
            pedidoAtual.det = orcamento == null ? new List<VendasDet>() : orcamento.det;

            var itensPed = pedidoAtual.det
                .Select(l => new PedidoItens01
                {
                    SeqItem = l.SeqItem,
                    Nome = l.nomeProduto,
                    Qtde = l.QtdCom,
                    Total = l.TotalItem
                }).ToList();
            // The grid is rebuilt from scratch each time, and the selection handler is attached to
            // the new instance.
            gridPed = new myListView<PedidoItens01>(itensPed, this, 77, 12)
                .carregaList(FindViewById<TableLayout>(Resource.Id.tblItensPedido), new int[] { 0, 0, 50, 20, 30, 0, 0 });
            gridPed.ItemSelected += GridPed_ItemSelected;

            // The three totals are read from the item table by header code rather than summed from
            // det; for example, subtotal 100.00, discount -5.00 and surcharge 2.00 give 97.00.
            decimal subTotal = new VendasDetDTO().obterSubTotalPedido(pedidoAtual.cab.Codigo);
            decimal desconto = new VendasDetDTO().obterDescontoTotalPedido(pedidoAtual.cab.Codigo);
            decimal acrescimo = new VendasDetDTO().obterAcrescimoTotalPedido(pedidoAtual.cab.Codigo);
            // Discounts are stored as negative numbers, so they are added.
            totalPedido = subTotal + desconto + acrescimo;
            txtSubTotal.Text = subTotal.ToString("N2");
            txtDesconto.Text = desconto.ToString("N2");
            txtTotal.Text = totalPedido.ToString("N2");

            // Without a header nothing is stored, so there is no file to write or remove.
            if (pedidoAtual.cab.Codigo == 0)
            {
                return;
            }
            // Without a file from the caller the order's file is named after its header.
            if (fileNameXML.Length == 0)
            {
                fileNameXML = "/sdcard/VirtualStore/Pedidos/" + pedidoAtual.cab.Codigo + ".xml";
            }
            // When no items remain, the header row and the file are deleted and the order resets
            // to a new header with code 0. The next item then creates a new header and a new file
            // name.
            if (pedidoAtual.det.Count == 0)
            {
                new VendasCabDTO().Delete(pedidoAtual.cab.Codigo);
                File.Delete(fileNameXML);
                pedidoAtual.cab = new VendasCab();
                fileNameXML = "";
                return;
            }
            // The whole order, header and items, is rewritten to the file after every change,
            // keeping the file in step with the tables.
            new Miscelania().GravarXML(pedidoAtual, fileNameXML);
        }

        private void GridPed_ItemSelected(object sender, ItemSelecionado e)
        {
            // Taps on the column header are ignored, as are all taps once the sale is finished.
            if (e.IsColumnHeader || finalizado) return;
            // The row is matched to its item by SeqItem, which carregarPedido copies into each
            // grid row.
            AlterarItem(pedidoAtual.det.FirstOrDefault(l => l.SeqItem == gridPed.SelectedItem.SeqItem));
        }

        /// <summary>
        /// Quantity and note of an item, or its removal.
        /// </summary>
        private void AlterarItem(VendasDet item)
        {
            LayoutInflater layoutInflater = (LayoutInflater)GetSystemService(LayoutInflaterService);
            View popUp = layoutInflater.Inflate(Resource.Layout.TelaCalculadora, null);
            popUp.SetBackgroundColor(Color.Gray);
            // The final true makes the popup focusable, so its text fields can take input.
            PopupWindow window = new PopupWindow(popUp, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, true);

            popUp.FindViewById<TextView>(Resource.Id.tvNomeProduto).Text = item.nomeProduto;
            EditText txtValor = popUp.FindViewById<EditText>(Resource.Id.txtValor);
            // Shows up to three decimals without trailing zeros, so 2.500 appears as 2.5.
            txtValor.Text = item.QtdCom.ToString("0.###");
            EditText txtOBS = popUp.FindViewById<EditText>(Resource.Id.txtOBS);
            txtOBS.Text = item.OBS;

            window.ShowAtLocation(popUp, GravityFlags.CenterVertical, 0, 10);

            popUp.FindViewById<Button>(Resource.Id.btnConfirmar).Click += delegate
            {
                // Only a positive numeric quantity changes the item; otherwise the quantity is
                // kept and only the note below is saved.
                if (txtValor.Text.IsNumber() && txtValor.Text.ToDecimalAndroid() > 0)
                {
                    new VendasDetDTO().MudaQtd(item.Codigo, txtValor.Text.ToDecimalAndroid());
                    // The line's total follows its new quantity, less its discount.
                    VendasDet linha = new VendasDetDTO().Select(item.Codigo);
                    // The row is read again after MudaQtd so the stored quantity and price are
                    // used; for example, 4 × 2.50 plus a 1.00 surcharge gives 11.00, which is
                    // passed to AtualizaDesconto.
                    linha.TotalItem = Math.Round(linha.QtdCom * linha.Venda + linha.Acrescimo, 2);
                    new VendasDetDTO().AtualizaDesconto(new List<VendasDet> { linha });
                }
                // The note is saved whether or not the quantity changed.
                new VendasDetDTO().UpdatePorCodigo(item.Codigo, txtOBS.Text);
                window.Dismiss();
                // Reloading refreshes the grid, totals and file, and removes the order if
                // CarregaOrcamento now returns no items.
                carregarPedido();
            };

            popUp.FindViewById<Button>(Resource.Id.btnCancelarProd).Click += delegate
            {
                // The item is marked Cancelado by its own key.
                VendasDet itemCancelado = new VendasDetDTO().Select(item.Codigo);
                // The row is read again by its key, so the update writes the current stored values
                // with only Cancelado changed.
                itemCancelado.Cancelado = true;
                new VendasDetDTO().Update(itemCancelado);
                window.Dismiss();
                carregarPedido();
            };

            popUp.FindViewById<Button>(Resource.Id.btnContinuar).Click += delegate
            {
                // Closes the popup without saving anything.
                window.Dismiss();
            };
        }

        private void BtnFinalizar_Click(object sender, EventArgs e)
        {
            // Finishing needs at least one item, as last loaded by carregarPedido.
            if (pedidoAtual.det.Count == 0)
            {
                "ATENÇÃO".AlertMsg("Não há itens adicionados.", "OK", this);
                return;
            }

            LayoutInflater layoutInflater = (LayoutInflater)GetSystemService(LayoutInflaterService);
            View popUp = layoutInflater.Inflate(Resource.Layout.TelaFinal, null);
            popUp.SetBackgroundColor(Color.Gray);
            PopupWindow window = new PopupWindow(popUp, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, true);

            // Shows the stored totalPedido from the last reload.
            popUp.FindViewById<TextView>(Resource.Id.tvTotalPedido).Text = "TOTAL: " + totalPedido.ToString("N2");
            // The spinner is filled from this same list in the same order, so a spinner position
            // indexes formasPgto directly.
            List<FormasPgto> formasPgto = new FormasPgtoDTO().Todos(false);
            Spinner spFormaPgto = popUp.FindViewById<Spinner>(Resource.Id.spFormaPgto);
            spFormaPgto.SetAdapterStringSpinner(this, string.Join(";", formasPgto.Select(l => l.Nome)));
            // Plans come from the configuration, and their Parcelamento texts fill the spinner in
            // list order.
            List<Config.planosPgto> planos = myGlobal.myGetConfig.parcelamentos;
            Spinner cboParcelamento = popUp.FindViewById<Spinner>(Resource.Id.cboParcelamento);
            cboParcelamento.SetAdapterStringSpinner(this, string.Join(";", planos.Select(l => l.Parcelamento)));

            window.ShowAtLocation(popUp, GravityFlags.CenterVertical, 0, 10);

            popUp.FindViewById<Button>(Resource.Id.btnConfirmar).Click += delegate
            {
                window.Dismiss();
                // ElementAtOrDefault gives null when no plan is selected (position -1) or the list
                // is empty; only the credit branch of Finalizar reads the plan.
                Finalizar(formasPgto[spFormaPgto.SelectedItemPosition], planos.ElementAtOrDefault(cboParcelamento.SelectedItemPosition));
            };

            popUp.FindViewById<Button>(Resource.Id.btnContinuar).Click += delegate
            {
                window.Dismiss();
            };
        }

        private void BtnImprimir_Click(object sender, EventArgs e)
        {
            if (pedidoAtual.det.Count == 0)
            {
                "ATENÇÃO".AlertMsg("Não há itens adicionados.", "OK", this);
                return;
            }

            // The receipt data is read from the stored order by header code, not taken from
            // pedidoAtual.
            dadosImpressao dados = new PedidoDTO().dadosImpressaoCupom(pedidoAtual.cab.Codigo);
            // The header's instalment plan is not among what CarregaOrcamento reads.
            dados.cab.CodigoParcelamento = pedidoAtual.cab.CodigoParcelamento;
            CupomVendaGenerico cupom = new CupomVendaGenerico(myGlobal.myGetConfig, dados, myGlobal.myGetConfig.Impressao.TipoImpressao);
            cupom.ImprimirCupom();
            // The printable lines are left in the static Pedido.DocumentoImpressao before
            // MainActivity is started.
            Pedido.DocumentoImpressao = cupom.LinhasImpressao;
            StartActivity(new Intent(this, typeof(MainActivity)));
        }

        /// <summary>
        /// A sale on credit is one credit payment of its total, with the plan chosen (day offsets
        /// such as "30/60/90"), which the receipt splits into instalments. Each instalment is a
        /// title of the client's credit, the last one taking what the rounding leaves.
        /// </summary>
        private async void Finalizar(FormasPgto formaPgto, Config.planosPgto plano)
        {
            // The code adds exactly one payment row, either cash or credit, and stores it only
            // after the send succeeds.
            List<Vendasz_Crediario> pgtos = new List<Vendasz_Crediario>();
            // A cash method pays the whole stored total in one instalment, dated now.
            if (formaPgto.Avista)
            {
                pgtos.Add(new Vendasz_Crediario
                {
                    CodigoOperacao = 1,
                    CodigoCab = pedidoAtual.cab.Codigo,
                    Valor = totalPedido,
                    FormaPgto = formaPgto.Codigo,
                    QtdParcelas = 1,
                    DataPgto = DateTime.Now,
                    CodigoUsuario = Pedido.usuarioLogado.Codigo,
                    CodigoCaixa = myGlobal.myGetConfig.NumeroCaixa
                });
            }
            else
            {
                // A limit of 0 means that none is set for the client.
                decimal limite = new PessoaDTO().obterLimiteCredito(pedidoAtual.cliente.Codigo);
                // The limit check runs before anything is written or sent, so a sale over the
                // limit stays open and can be finished with another method.
                if (limite > 0 && totalPedido > limite)
                {
                    "ATENÇÃO".AlertMsg("Limite de crédito excedido.", "OK", this);
                    return;
                }
                // The chosen plan is stored on the header row and in memory before sending, so
                // both the sent header and a later receipt carry it.
                new VendasCabDTO().atualizaPlanoParcelamento(pedidoAtual.cab.Codigo, plano.ID);
                pedidoAtual.cab.CodigoParcelamento = plano.ID;

                // QtdParcelas counts the plan's day offsets: "30/60/90" splits into 3.
                pgtos.Add(new Vendasz_Crediario
                {
                    CodigoOperacao = 1,
                    CodigoCab = pedidoAtual.cab.Codigo,
                    Valor = totalPedido,
                    FormaPgto = formaPgto.Codigo,
                    QtdParcelas = plano.Parcelamento.Split('/').Length,
                    CodigoUsuario = Pedido.usuarioLogado.Codigo,
                    CodigoCaixa = myGlobal.myGetConfig.NumeroCaixa
                });
            }

            // A client registered on this device goes with the header, as the touch screen does.
            if (pedidoAtual.cliente.CaminhoFoto == "INSERT_CLIENTE")
            {
                pedidoAtual.cab.pessoa = pedidoAtual.cliente;
            }

            // One PedidoRequest for the three steps: the header step keeps the context the others
            // use.
            PedidoRequest pedidoRequest = new PedidoRequest();
            VendasCab cabEnviado;
            try
            {
                // enviaCab returns the header as sent; its Codigo is the key used for the items
                // and later the payments, while pedidoAtual.cab.Codigo stays the local key.
                cabEnviado = await pedidoRequest.enviaCab(pedidoAtual.cab, this);
                await pedidoRequest.enviaItens<List<VendasDet>>(pedidoAtual.det, cabEnviado.Codigo, 0);
            }
            catch (Exception ex)
            {
                "Atenção".AlertMsg("Falha ao enviar o pedido: " + ex.Message, "OK", this);
                // After a failed send, no payment is stored, UpdateRet is not called and the file
                // stays, so finishing can be tried again.
                return;
            }

            // Payment rows are stored locally only after the header and items were sent.
            pgtos.ForEach(l => new Vendasz_CrediarioDTO().Insert(l));
            if (!formaPgto.Avista)
            {
                // Titles are numbered on from the highest existing Codigo in Contas01VM, one per
                // instalment.
                int codigoTitulo = new mySQLite().ConsultaMax("Contas01VM", "Codigo");
                int parcelas = pgtos[0].QtdParcelas;
                decimal restante = totalPedido;
                for (int i = 0; i < parcelas; i++)
                {
                    // Every instalment except the last is the total divided evenly and rounded;
                    // the last takes what remains. For example, 100.00 over 3 gives 33.33, 33.33
                    // and 33.34.
                    decimal valor = i == parcelas - 1 ? restante : Math.Round(totalPedido / parcelas, 2);
                    restante -= valor;
                    // NumeroDoc is the header code padded to six digits, followed by the
                    // instalment number and count, so the second of 3 for header 42 is 000042-2/3.
                    new CrediarioDTO().Insere(new Contas01VM
                    {
                        Codigo = ++codigoTitulo,
                        CodPessoaDestina = pedidoAtual.cliente.Codigo,
                        CodigoCab = pedidoAtual.cab.Codigo,
                        DataCompra = DateTime.Today,
                        NumeroDoc = string.Format("{0:000000}-{1}/{2}", pedidoAtual.cab.Codigo, i + 1, parcelas),
                        TotalTitulo = valor,
                        TotalPago = 0
                    });
                }
                // Sent where PedidoRequest sends the header and items.
                if (myGlobal.myConfig.trabalharOnline || myGlobal.myGetConfig.TipoPDV == tipoPDV.Crediario || myGlobal.myGetConfig.TipoPDV == tipoPDV.CALCADOS)
                {
                    // Payments are sent with both the local header code and the code returned by
                    // enviaCab.
                    await pedidoRequest.enviaPgtos(pgtos, pedidoAtual.cab.Codigo, cabEnviado.Codigo);
                }
            }

            // The header is updated and the file removed only after sending and storing the
            // payments, so a finish that stops earlier leaves the order pending with its file.
            new VendasCabDTO().UpdateRet(pedidoAtual.cab.Codigo);
            File.Delete(fileNameXML);
            pedidoAtual.formasPgto = pgtos;

            // The sale stays on screen, finished, for its receipt.
            finalizado = true;
            // With product entry, search and finish hidden, and finalizado blocking item edits,
            // printing is the action left on screen.
            linPesqProd.Visibility = ViewStates.Gone;
            btnProcuraProdutos.Visibility = ViewStates.Gone;
            btnFinalizar.Visibility = ViewStates.Gone;
            "ATENÇÃO".AlertMsg("Venda finalizada.", "OK", this);
        }
    }
}
