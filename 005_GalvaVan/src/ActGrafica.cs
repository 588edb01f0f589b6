/*
 * Runs a portrait order-entry screen: product families are shown in one grid, the products of a
 * chosen family in a second, and the order's lines (VendasDet in pedidoAtual.det) in a third,
 * newest first. The order comes in as JSON on the starting Intent. Line notes, price changes,
 * pizza or lasanha assembly, ice-cream assembly and payment notes are handled by child activities
 * started with StartActivityForResult. Before each child starts, the static Pedido.activityOrigem
 * or Pedido.RetornoPedido is set, and OnActivityResult reads that flag to know which result came
 * back. Changes to the lines are followed by carregarPedido, which rebuilds the order grid from
 * det. BtnConcluir_Click creates the header on the server when its Codigo is 0, then posts the
 * lines under that code and closes the screen once they are accepted.
 */
using Android.App;
using Android.OS;
using System;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Entidades;
using Entidades.Complex;
using Extensions;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using DTO;
using Android.Widget;
using Models;
using GalvaVan.Activitys.Dellivery;
using GalvaVan.Misc;
using GalvaVan.ModelsUI;
using GalvaVan.Request;
using Android.Graphics;
using System.Threading;
using Android.Views.InputMethods;
using Android.Views;
using GalvaVan.DTOAPI;

namespace GalvaVan
{
    /// <summary>
    /// Locked to portrait, because the column and panel sizes are computed once from the screen's
    /// pixel size in InicializarComponentes.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class ActGrafica : Activity
    {
        #region "PROPRIEDADES"
        /// <summary>
        /// Families from ProdutoFamiliaDTO, minus "COMPLEMENTO DE PEDIDO". CarregaProdutos uses
        /// this list to turn the tapped family name into its code.
        /// </summary>
        private List<ProdutosFamilia> familias = new List<ProdutosFamilia>();
        /// <summary>
        /// Products of the family opened last. The ice-cream branch of OnActivityResult looks up
        /// the chosen product here by Codigo, so it depends on this still holding the list that the
        /// selection came from.
        /// </summary>
        private List<Produtos> produtos = new List<Produtos>();
        string VoltarMesa = "";
        /// <summary>
        /// The order being edited: det holds the lines, cab the header, and comanda and agenda the
        /// table numbers used when sending.
        /// </summary>
        Entidades.Complex.Pedido pedidoAtual { get; set; }
        /// <summary>
        /// The order grid. carregarPedido replaces it on every rebuild and leaves it null while det
        /// is empty.
        /// </summary>
        public myListView<PedidoItens01> gridPed { get; set; }
        /// <summary>
        /// Last SeqItem handed out. Every new line increments it first, so SeqItem stays unique
        /// within the order and higher numbers mean newer lines.
        /// </summary>
        public int IdItemPedido { get; set; }
        public string Profissional { get; set; }
        public string EscolhaFormaPgto { get; set; }
        private Button btnConcluir;

        /// <summary>
        /// Screen size in pixels and the width of each of the two columns, all set in
        /// InicializarComponentes.
        /// </summary>
        private int LarguraTela;
        private int AlturaTela;
        private int qtdColunas;
        private int LarguraColuna;
        private bool fechado;

        #endregion "PROPRIEDADES"

        /// <summary>
        /// Set while a send is running so that a second tap on Concluir does nothing. It is cleared
        /// again when the header or the lines are refused.
        /// </summary>
        private bool ClicouEnviar;
        /// <summary>
        /// From the "codigoVL" extra, 0 when missing. In two-screen Marketeria mode it is used as
        /// the code of the posted VendasLocacao.
        /// </summary>
        private int CodigoVL;

        /// <summary>
        /// The Intent must be read before the views are set up, because InicializarComponentes
        /// reads pedidoAtual.comanda. Families load in their own try, so a failure in each step
        /// gets its own message. CarregaFamilias also draws the lines the order already has.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ActionBar.Hide();
            SetContentView(Resource.Layout.GridViewGrafica);
            // Gives pedidoAtual a blank order first. CapturarValoresIntent then replaces it with
            // the order taken from the Intent.
            pedidoAtual = new Entidades.Complex.Pedido();
            try
            {
                CapturarValoresIntent();
                InicializarComponentes();
            }
            catch (Exception ex)
            {
                "ActGrafica.OnCreate".AlertMsg("Error: " + ex.Message, "OK", this);
            }
            try
            {
                CarregaFamilias();
            }
            catch (Exception ex)
            {
                "ActGrafica.OnCreate".AlertMsg("Erro ao tentar inicializar as familias: Try > " + ex.Message, "OK", this);
            }
        }

        private void CapturarValoresIntent()
        {
            CodigoVL = Intent.GetIntExtra("codigoVL", 0);
            fechado = Intent.GetBooleanExtra("Fechado", false);
            VoltarMesa = Intent.GetStringExtra("Mesa");

            // The whole order, serialized to JSON by the screen that opened this one.
            string jsonItem = Intent.GetStringExtra("jsonItem");
            pedidoAtual = JsonConvert.DeserializeObject<Entidades.Complex.Pedido>(jsonItem);
            // A reopened order has lines already: the new ones are numbered after them.
            IdItemPedido = pedidoAtual.det.Select(l => l.SeqItem).DefaultIfEmpty(0).Max();
        }

        private void InicializarComponentes()
        {

            ImageButton btnVoltar = FindViewById<ImageButton>(Resource.Id.btnVoltar);
            btnVoltar.Click += BtnVoltar_Click;

            ImageButton btnFormaPgto = FindViewById<ImageButton>(Resource.Id.btnFormaPgto);
            btnFormaPgto.Click += BtnFormaPgto_Click;

            // The payment button shows only when the comanda group contains "DELIVERY". Invisible
            // still keeps the button's space in the layout.
            if (!pedidoAtual.comanda.Grupo.Contains("DELIVERY"))
                btnFormaPgto.Visibility = ViewStates.Invisible;

            TextView mesaCodigoPessoa = FindViewById<TextView>(Resource.Id.MesaCodigoPessoa);

            // Table number 0 means the order has no table, so the label is left blank rather than
            // showing "0".
            if (pedidoAtual.comanda.numeroMesa == 0)
                mesaCodigoPessoa.SetText("", TextView.BufferType.Normal);
            else
                mesaCodigoPessoa.SetText(pedidoAtual.comanda.numeroMesa.ToString(), TextView.BufferType.Normal);

            btnConcluir = FindViewById<Button>(Resource.Id.btnConcluir);
            
            btnConcluir.Click += BtnConcluir_Click;
            
            // With two columns each one takes half the width, e.g. a 1080 px wide screen gives
            // LarguraColuna 540.
            LarguraTela = Resources.DisplayMetrics.WidthPixels;
            AlturaTela = Resources.DisplayMetrics.HeightPixels;
            qtdColunas = 2;
            LarguraColuna = LarguraTela / qtdColunas;

            // alturaProdutos is a percentage of the screen height, and both the category panel and
            // the order panel get that height, e.g. 1920 px at 40 gives 768 px each.
            decimal alturacategorias = AlturaTela * myGlobal.myConfig.alturaProdutos / 100;
            ImageButton btnPesCodigo = FindViewById<ImageButton>(Resource.Id.btnPesCodigo);
            btnPesCodigo.Click += BtnPesCodigo_Click;

            var linearCat = FindViewById<LinearLayout>(Resource.Id.linearCategoria);
            var linearPed = FindViewById<LinearLayout>(Resource.Id.linearPedido);

            // The LayoutParameters are assigned back to each layout so the new height takes
            // effect.
            var cat_params = linearCat.LayoutParameters;
            var ped_params = linearPed.LayoutParameters;
            cat_params.Height = (int)alturacategorias;
            ped_params.Height = (int)alturacategorias;
            linearCat.LayoutParameters = cat_params;
            linearPed.LayoutParameters = ped_params;
        }

        /// <summary>
        /// Needs at least one line. The whole order goes to ActAddFormaPgto as JSON, and the text
        /// that comes back is appended to cab.OBS in OnActivityResult.
        /// </summary>
        private void BtnFormaPgto_Click(object sender, EventArgs e)
        {
            if (pedidoAtual.det.Count == 0)
            {
                "ATENÇÃO".AlertMsg("Não há itens adicionados.", "OK", this);
                return;
            }


            Intent intent = new Intent(this, typeof(ActAddFormaPgto));
            // Must be set before the child starts; it is the only thing that routes the returned
            // result to the payment-note branch.
            Pedido.activityOrigem = Pedido.ActivityOrigem.ObsParaPgto;
            intent.PutExtra("jsonItem", JsonConvert.SerializeObject(pedidoAtual));
            StartActivityForResult(intent, 0);
        }

        /// <summary>
        /// Both back paths close the screen without sending anything. Lines not yet sent with
        /// Concluir are not saved by this screen.
        /// </summary>
        public override void OnBackPressed()
        {
            Finish();
        }

        private void BtnVoltar_Click(object sender, EventArgs e)
        {
            Finish();
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);


            // Only Result.Ok is handled. The branches are separate ifs, and each one resets its
            // flag to Indefinido before working, so a result is handled once and the same flag
            // cannot fire again on a later return.
            if (resultCode == Result.Ok)
            {
                //Quando o item substituir ou é obs do item
                if (Pedido.activityOrigem == Pedido.ActivityOrigem.ObsProduto)
                {
                    Pedido.activityOrigem = Pedido.ActivityOrigem.Indefinido;
                    string itemEditadoJson = data.GetStringExtra("itemJson");
                    VendasDet itemEditado = JsonConvert.DeserializeObject<VendasDet>(itemEditadoJson);
                    VendasDet produto = pedidoAtual.det.FirstOrDefault(l => l.SeqItem == itemEditado.SeqItem);
                    pedidoAtual.det.Remove(produto);
                    AdicionarProduto(0, 0, itemEditado);
                }

                // Same replacement as above, for a line whose price was changed elsewhere; here
                // the line comes in the "jsonItem" extra.
                if (Pedido.RetornoPedido == Pedido.retornoPedido.AlterarPrecoVenda)
                {
                    Pedido.RetornoPedido = Pedido.retornoPedido.Indefinido;
                    string itemJson = data.GetStringExtra("jsonItem");
                    VendasDet itemEditado = JsonConvert.DeserializeObject<VendasDet>(itemJson);
                    VendasDet produto = pedidoAtual.det.FirstOrDefault(l => l.SeqItem == itemEditado.SeqItem);
                    pedidoAtual.det.Remove(produto);
                    AdicionarProduto(0, 0, itemEditado);
                }

                // Each payment note is appended with a ";" after it, e.g. OBS "A;" and a note "B"
                // give "A;B;". A missing extra still adds a lone ";".
                if (Pedido.activityOrigem == Pedido.ActivityOrigem.ObsParaPgto)
                {
                    Pedido.activityOrigem = Pedido.ActivityOrigem.Indefinido;
                    string obs = data.GetStringExtra("obsTroco") ?? "";
                    pedidoAtual.cab.OBS += obs + ";";
                }
                // A pizza or lasanha built in ActMontaPizza comes back as a ready line and is
                // added as a new one. An empty extra adds nothing.
                if (Pedido.activityOrigem == Pedido.ActivityOrigem.TelaMontaPizza)
                {
                    Pedido.activityOrigem = Pedido.ActivityOrigem.Indefinido;

                    string itemJson = data.GetStringExtra("itemPizzaLasanha") ?? "";

                    if (itemJson.Length > 0)
                    {
                        VendasDet itemPedido = JsonConvert.DeserializeObject<VendasDet>(itemJson);
                        AdicionarProduto(0, 0, itemPedido);
                    }
                }

                if (Pedido.activityOrigem == Pedido.ActivityOrigem.MontaSorvete)
                {
                    Pedido.activityOrigem = Pedido.ActivityOrigem.Indefinido;
                    //Gerar o item de venda e atribuir o materia prima conforme os sabores e coberturas escolhidos.

                    string coberturaEscolhidas = data.GetStringExtra("CoberturasEsc") ?? "";
                    // The chosen product and the chosen flavors and toppings all come back as
                    // JSON. A missing extra is read as an empty string.
                    string sabrosEscolhidos = data.GetStringExtra("SaboresEsc") ?? "";
                    string prodAtual = data.GetStringExtra("produtoAtual") ?? "";

                    Produto01 produto = prodAtual.FromJson<Produto01>();
                    List<Produto01> coberturaEsc = coberturaEscolhidas.FromJsonListT<Produto01>();
                    List<Produto01> saboresEsc = sabrosEscolhidos.FromJsonListT<Produto01>();

                    // The product is looked up in produtos, which still holds the SORVETE list
                    // opened before ActSorvetes started, and its quantity is set to 1.
                    var produtoRef = produtos.FirstOrDefault(l=> l.Codigo.Equals(produto.Codigo));
                    produtoRef.Qtd = 1;

                    // Built as a sale line ("V"). AdicionarProduto then gives it the next SeqItem
                    // and adds it to det.
                    var itemVenda = ProdutoToVendasDet(produtoRef, false, DateTime.Now);
                    // Added first, so its raw materials below take its SeqItem.
                    AdicionarProduto(0, 0, itemVenda);

                    // Each flavor and each topping is loaded by code and kept as a production line
                    // ("P") inside the ice cream's MateriaPrima. None of them become separate
                    // lines in det.
                    saboresEsc.ForEach(l =>
                    {
                        var produtoMateriaPrima = new ProdutoDTO().Select(l.Codigo, 2);
                        VendasDet sabor = ProdutoToVendasDet(produtoMateriaPrima, true, DateTime.Now);
                        itemVenda.MateriaPrima.Add(sabor);
                    });
                    
                    coberturaEsc.ForEach(l =>
                    {
                        var produtoMateriaPrima = new ProdutoDTO().Select(l.Codigo, 2);
                        VendasDet cobertura = ProdutoToVendasDet(produtoMateriaPrima, true, DateTime.Now);
                        itemVenda.MateriaPrima.Add(cobertura);
                    });
                }

            }

        }

        /// <summary>
        /// Opens a popup where a product code is typed. Pesquisar looks the code up and adds the
        /// product; Continuar only closes the popup.
        /// </summary>
        private void BtnPesCodigo_Click(object sender, EventArgs e)
        {
            LayoutInflater layoutInflater = (LayoutInflater)GetSystemService(LayoutInflaterService);

            View popUp = layoutInflater.Inflate(Resource.Layout.digitaIdprod_popup, null);
            popUp.SetBackgroundColor(Color.Gray);


            // The last argument makes the popup focusable, so its EditText can take typed input.
            PopupWindow window = new PopupWindow(popUp, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, true);
            EditText txtCodProduto = popUp.FindViewById<EditText>(Resource.Id.txtIdentificador);

            window.ShowAtLocation(popUp, GravityFlags.CenterVertical, 0, 10);

            Button btnContinuar = (Button)popUp.FindViewById(Resource.Id.btnContinuar);
            Button btnPesquisar = (Button)popUp.FindViewById(Resource.Id.btnPesquisar);

            btnPesquisar.Click += delegate
            {
                // Only numeric text is searched for. Anything else gets the same "not found"
                // message, and the popup closes after either outcome.
                if (txtCodProduto.Text.IsNumber())
                {
                    // Looks the product up by its CodEmpresa field, with the typed digits wrapped
                    // in single quotes.
                    var produto = new ProdutoDTO().SelectCampo("CodEmpresa", "'"+txtCodProduto.Text+"'");
                    if (produto == null)
                    {
                        "".AlertMsg("Produto não localizado", "OK", this);
                    }
                    else
                    {
                        // Adds the product by its internal Codigo. If the order already has a line
                        // for it, that line's quantity goes up by one instead.
                        AdicionarProduto(produto.Codigo);
                    }
                }
                else
                {
                    "".AlertMsg("Produto não localizado", "OK", this);
                }
                window.Dismiss();

            };

            btnContinuar.Click += delegate
            {
                window.Dismiss();
            };
        }

        /// <summary>
        /// Builds the category grid from the families, hooks up the tap that loads a family's
        /// products, and then draws the order's current lines. Errors here are caught with their
        /// own message, so they never reach OnCreate's catch.
        /// </summary>
        private void CarregaFamilias()
        {
            try
            {
                familias = null;
                // The family named "COMPLEMENTO DE PEDIDO" is left out of the grid.
                familias = new ProdutoFamiliaDTO().Todos().Where(l => l.Nome != "COMPLEMENTO DE PEDIDO").ToList();

                var categorias = new List<ProdutoCat01>();
                familias.ForEach(l => { categorias.Add(new ProdutoCat01() { Codigo = l.Codigo, Nome = l.Nome }); });

                var linear = FindViewById<TableLayout>(Resource.Id.gridCat);
                var gridCat = new myListView<ProdutoCat01>(categorias, this, 70, 10, true, true, myListView<ProdutoCat01>.LinesColor.Blue).carregaList(linear, new int[] { 0, 0, 35 });


                // A tap passes the family name, and CarregaProdutos maps it back to a code through
                // familias.
                gridCat.ItemSelected += delegate
                {
                    string categoria = gridCat.SelectedItem.Nome;
                    CarregaProdutos(categoria);
                };

                carregarPedido();
            }
            catch (Exception)
            {
                "Ops".AlertMsg("Erro ao tentar carregar as familias", "OK", this);
            }
        }

        /// <summary>
        /// Clears the product panel and fills it with the tapped family's products. PIZZA and
        /// LASANHA open the assembly screen instead of listing products.
        /// </summary>
        private void CarregaProdutos(string nomeFamilia)
        {
            var gridWrapper = FindViewById<TableLayout>(Resource.Id.gridProdutoWrapper);
            gridWrapper.RemoveAllViews();

            Thread.Sleep(100);
            // The name comes from the grid built from familias, so a matching family is found.
            int codigoFamilia = familias.FirstOrDefault(x => x.Nome == nomeFamilia).Codigo;
            if (nomeFamilia == "PIZZA" || nomeFamilia == "LASANHA")
            {
                Pedido.activityOrigem = Pedido.ActivityOrigem.TelaMontaPizza;
                Intent intent = new Intent(this, typeof(ActMontaPizza));
                intent.PutExtra("Produto", nomeFamilia);
                StartActivityForResult(intent, 0);
            }
            else
            {
                // A family with no products leaves the panel empty.
                produtos = new ProdutoDTO().SelectList("", codigoFamilia, 0, 2, false);

                if (produtos.Count == 0) return;

                // For SORVETE only products priced above zero are listed.
                if (nomeFamilia == "SORVETE")
                    produtos = produtos.Where(l => l.valorVenda > 0).ToList();

                var gridProdutos = (from L in produtos
                                    select new Produto01()
                                    {
                                        Codigo = L.Codigo,
                                        CodEmpresa = L.CodEmpresa,
                                        Estoque = L.Estoque,
                                        Preço = L.valorVenda,
                                        Produto = L.Nome,
                                        Familia = nomeFamilia
                                    }).ToList();

                // The Estoque column is used here to show how much of each product is already in
                // the order: the sum of Qtd over its lines, e.g. two lines of 1 and 2 show 3.
                gridProdutos.ForEach(L =>
                {
                    var itemPedido = pedidoAtual.det.Where(x => x.CodigoProduto == L.Codigo).ToList();
                    L.Estoque = 0;
                    if (itemPedido.Count > 0) L.Estoque = itemPedido.Sum(l => l.Qtd);
                });

                var grid = new myListView<Produto01>(gridProdutos, this, 67, 12);
                // Column 3 holds that quantity. Zero is drawn transparent, so it looks blank, and
                // anything above zero is drawn black on light yellow.
                grid.Columns[3].Format = "N0";//Estoque
                grid.Columns[3].HiddenDefaultValue = true;
                grid.Columns[3].Formulas.Add(new ConditionalFormatting(Operators.Igual, 0, Color.Transparent, Color.Transparent));//Estoque
                grid.Columns[3].Formulas.Add(new ConditionalFormatting(Operators.MaiorQue, 0, Color.Black, Color.LightYellow)); //Estoque

                grid.carregaList(gridWrapper, new int[] { 0, 43, 0, 7, 12, 0, 0 });
                // A SORVETE product opens ActSorvetes to choose flavors. Any other product is
                // added at once, and a name containing "kg" in any case marks it as sold by
                // weight, so AdicionarProduto asks for the weight instead.
                grid.ItemSelected += delegate
                {
                    var item = grid.SelectedItem;
                    if (nomeFamilia == "SORVETE")
                    {
                        Pedido.activityOrigem = Pedido.ActivityOrigem.MontaSorvete;
                        Intent intent = new Intent(this, typeof(ActSorvetes));
                        intent.PutExtra("produto", item.ToJson());
                        StartActivityForResult(intent, 0);
                    }
                    else
                    {
                        bool kilo = false;
                        if (item.Produto.ToLower().Contains("kg"))
                            kilo = true;

                        AdicionarProduto(item.Codigo, 0, null, kilo);
                        // After an add, the row's count is read again from det and the row is
                        // redrawn.
                        item.Estoque = obterQtdPedida(item.Codigo);
                        grid.RefreshDataRow();
                    }

                };
            }
        }

        /// <summary>
        /// Sum of Qtd over every line of this product, or 0 when the order has none.
        /// </summary>
        private decimal obterQtdPedida(int CodProduto)
        {
            var itemPedido = pedidoAtual.det.Where(x => x.CodigoProduto == CodProduto).ToList();
            decimal Qtd = 0;
            if (itemPedido.Count > 0) Qtd = itemPedido.Sum(l => l.Qtd);
            return Qtd;
        }

        /// <summary>
        /// Turns a product into an order line. SeqItem takes the current IdItemPedido, so callers
        /// increment it first or set SeqItem afterwards. With no table (table 0), CodigoComputador
        /// holds the terminal number instead. Producao true marks the line "P", false marks it "V".
        /// TotalItem is rounded to 2 places, e.g. Qtd 0.333 at 12.50 gives 4.1625, which becomes
        /// 4.16.
        /// </summary>
        private VendasDet ProdutoToVendasDet(Produtos produto, bool Producao, DateTime agora)
        {
            return new VendasDet
            {
                CodigoComputador = pedidoAtual.comanda.numeroMesa == 0 ? Pedido.nTerminal : pedidoAtual.comanda.numeroMesa,
                CodigoProduto = produto.Codigo,
                nomeProduto = produto.Nome,
                CodBarra = produto.CodBarra,
                CodigoCab = pedidoAtual.cab.Codigo,
                SeqItem = IdItemPedido,
                CodTabPreco = 2,
                CodigoUsuario = Pedido.usuarioLogado.Codigo,
                Custo = produto.Custo,
                Venda = produto.valorVenda,
                TipoSaida = Producao ? "P" : "V",
                Qtd = produto.Qtd,
                TotalItem = Math.Round(produto.Qtd * produto.valorVenda, 2),
                Agora = agora,
                UnMedCom = produto.UNMED,
                UnMedTrib = produto.UNMED,
                QtdCom = produto.Qtd,
                OBS = produto.OBSItem
            };
        }

        /// <summary>
        /// Adds a product to the order. An existing line for the same product, or the same SeqItem
        /// when one is given, gets its quantity raised by one. A custom line or a product sold by
        /// weight always becomes a new line.
        /// </summary>
        private void AdicionarProduto(int codProduto, int _SeqItem = 0, VendasDet produtoCustomizado = null, bool kilo = false)
        {
            VendasDet produto = null;

            if (_SeqItem == 0)
                produto = pedidoAtual.det.FirstOrDefault(x => x.CodigoProduto == codProduto);
            else
                produto = pedidoAtual.det.FirstOrDefault(x => x.SeqItem == _SeqItem);

            // A custom line is always added as it stands, never merged into an existing one.
            if (produtoCustomizado != null)
                produto = null;

            //Aqui abrirá a tela de produto para Kilo
            if (kilo)
                produto = null;



            if (produto == null)
            {
                // For a weighed product the popup creates the line, and only if the user confirms.
                if (kilo)
                {
                    InserePeso(produto, codProduto, produtoCustomizado);
                }
                else
                {
                    // Loaded from the database, with the same 2 that ProdutoToVendasDet stores as
                    // CodTabPreco. If the product is not found, nothing is added.
                    Produtos produtosAux = new ProdutoDTO().Select(codProduto, 2);

                    if (produtoCustomizado == null)
                    {
                        if (produtosAux != null)
                        {
                            IdItemPedido++;
                            produtosAux.Qtd = 1;
                            produto = ProdutoToVendasDet(produtosAux, false, DateTime.Now);//para varejo = false
                            // Recomputed without rounding. Desconto is stored as a negative amount
                            // (see AlteraPrecoVenda), so adding it lowers the total.
                            produto.TotalItem = produto.Venda * produto.QtdCom + produto.Acrescimo + produto.Desconto;
                            produto.Produto = produtosAux;
                            pedidoAtual.det.Add(produto);
                        }
                    }
                    else
                    {
                        IdItemPedido++;
                        produtoCustomizado.SeqItem = IdItemPedido;
                        produto = produtoCustomizado;

                        produto.TotalItem = produto.Venda * produto.QtdCom + produto.Acrescimo + produto.Desconto;
                        produto.Produto = produtosAux;
                        pedidoAtual.det.Add(produtoCustomizado);
                    }
                }
            }
            else
            {
                AumentarQtd(produto);
            }
            // For a weighed product the grid is refreshed by the popup's confirm button, after the
            // line exists.
            if (!kilo)
                carregarPedido();
        }

        /// <summary>
        /// Clears the order panel and rebuilds the grid from det. Rows are sorted by SeqItem
        /// descending, so the newest line is on top. GridPed_ItemSelected acts on the column
        /// indexes of these rows.
        /// </summary>
        private void carregarPedido()
        {

            var gridTotal = FindViewById<TableLayout>(Resource.Id.gridTotal);
            gridTotal.RemoveAllViews();
            gridPed = null;

            // An empty order leaves the panel empty and gridPed null.
            if (pedidoAtual.det.Count == 0) return;

            var itensPed = pedidoAtual.det
                .Select(l => new PedidoItens01
                {
                    SeqItem = l.SeqItem,
                    imgOBS = Resource.Drawable.Obs_32,
                    Nome = l.nomeProduto,
                    Qtde = l.QtdCom,
                    Total = l.TotalItem,
                    imgMenos = Resource.Drawable.toDown24,
                    imgMais = Resource.Drawable.toUp_small
                }).OrderByDescending(l => l.SeqItem).ToList();

            gridPed =
                new myListView<PedidoItens01>(itensPed, this, 77, 12, false, false, myListView<PedidoItens01>.LinesColor.Blue)
                .carregaList(gridTotal, new int[] { 0, 10, 40, 20, 20, 15, 15 });

            gridPed.ItemSelected += GridPed_ItemSelected;
        }

        /// <summary>
        /// Runs a tap on an order row. Header taps are ignored. The line is found by the SeqItem of
        /// the selected row, and the product panel is cleared.
        /// </summary>
        private void GridPed_ItemSelected(object sender, ItemSelecionado e)
        {
            if (e.IsColumnHeader) return;

            var itemPedido = pedidoAtual.det.FirstOrDefault(l => l.SeqItem == gridPed.SelectedItem.SeqItem);

            TableLayout gridAux = FindViewById<TableLayout>(Resource.Id.gridProdutoWrapper);
            gridAux.RemoveAllViews();

            // Columns 1 and 2 edit the line's note, column 3 its price, column 5 takes one away
            // and column 6 adds one. Any other column only refreshes the grid.
            switch (e.ColumnIndex)
            {
                case 1:
                case 2:
                    InserirObsItem(itemPedido);
                    break;

                case 3:
                    {
                        AlteraPrecoVenda(itemPedido);
                        break;
                    }

                case 5:
                    DiminuirQtd(itemPedido);
                    break;

                case 6:
                    AumentarQtd(itemPedido);
                    break;
            }

            // This refresh runs at once. A popup or child screen that changes a line later
            // refreshes the grid again.
            carregarPedido();
        }

        /// <summary>
        /// Takes one from Qtd and QtdCom. At zero or below the line is dropped, e.g. a 0.25 kg line
        /// drops to -0.75 and is removed.
        /// </summary>
        private void DiminuirQtd(VendasDet item)
        {
            item.Qtd -= 1;
            item.QtdCom -= 1;
            // Only a line that stays in the order needs its total recomputed.
            if (item.QtdCom <= 0)
            {
                pedidoAtual.det.Remove(item);
            }
            else
            {
                item.TotalItem = (item.Venda * item.QtdCom) + item.Acrescimo + item.Desconto;
            }
        }

        /// <summary>
        /// Adds one to Qtd and QtdCom, then recomputes the total, e.g. Venda 5.00 going from 2 to 3
        /// with Desconto -1.50 gives 13.50.
        /// </summary>
        private void AumentarQtd(VendasDet item)
        {
            item.Qtd += 1;
            item.QtdCom += 1;
            item.TotalItem = (item.Venda * item.QtdCom) + item.Acrescimo + item.Desconto;
        }

        private void InserirObsItem(VendasDet item)
        {
            // A line whose name contains "PIZZA" cannot be edited here.
            if (item.nomeProduto.ToUpper().Contains("PIZZA"))
            {
                "Atenção".AlertMsg("Não é possível modificar uma pizza montada.", "OK", this);
                return;
            }
            // An ice-cream line opens ActObsDelivery with only the family, without sending the
            // line and without setting activityOrigem.
            if (item.nomeProduto.ToUpper().Contains("SORVETE"))
            {
                Intent intentSorvete = new Intent(this, typeof(ActObsDelivery));
                intentSorvete.PutExtra("Familia", "SORVETE");
                StartActivityForResult(intentSorvete, 0);
                return;
            }
            // Set so that the result replaces this line in OnActivityResult.
            Pedido.activityOrigem = Pedido.ActivityOrigem.ObsProduto;
            Intent intent = new Intent(this, typeof(ActObsDelivery));
            string itemJson = JsonConvert.SerializeObject(item);
            intent.PutExtra("itemJson", itemJson);
            StartActivityForResult(intent, 0);
        }

        /// <summary>
        /// Lets the user set a new unit price only if they may change products or price tables.
        /// Venda itself is kept; the difference times the quantity is stored as Acrescimo
        /// (positive) or Desconto (negative), e.g. Venda 10, QtdCom 3 and a typed 8 give Desconto
        /// -6 and a total of 24.
        /// </summary>
        public void AlteraPrecoVenda(VendasDet item)
        {
            if (Pedido.usuarioLogado.AlteraProduto || Pedido.usuarioLogado.Ret_AlteraTabPreco.ToBool())
            {
                LayoutInflater layoutInflater = (LayoutInflater)GetSystemService(LayoutInflaterService);

                View popUp = layoutInflater.Inflate(Resource.Layout.alteraValor_popup, null);
                popUp.SetBackgroundColor(Color.Gray);

                PopupWindow window = new PopupWindow(popUp, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, true);
                EditText txtValor = popUp.FindViewById<EditText>(Resource.Id.txtValor);

                // Shown with 2 decimals, and read back with ToDecimalAndroid when confirmed.
                txtValor.Text = item.Venda.ToString("N2");

                window.ShowAtLocation(popUp, GravityFlags.CenterVertical, 0, 10);

                Button btnContinuar = (Button)popUp.FindViewById(Resource.Id.btnContinuar);
                Button btnConfirmar = (Button)popUp.FindViewById(Resource.Id.btnConfirmar);

                // Non-numeric text leaves the line as it was, but the popup still closes and the
                // grid is redrawn.
                btnConfirmar.Click += delegate
                {
                    if (txtValor.Text.IsNumber())
                    {
                        decimal valor = txtValor.Text.ToDecimalAndroid();

                        // A price changed before is replaced, not added to.
                        item.Acrescimo = 0;
                        item.Desconto = 0;
                        // A typed price equal to Venda leaves both amounts at zero.
                        if (valor > item.Venda)
                            item.Acrescimo = ((valor - item.Venda) * item.QtdCom);
                        if (valor < item.Venda)
                            item.Desconto = ((valor - item.Venda) * item.QtdCom);

                        item.TotalItem = (item.Venda * item.QtdCom) + item.Acrescimo + item.Desconto;
                    }
                    window.Dismiss();
                    carregarPedido();

                };

                btnContinuar.Click += delegate
                {
                    window.Dismiss();
                };

            }
        }

        /// <summary>
        /// Popup for a product sold by weight: the user types either a total amount of money or a
        /// weight, with the money option checked first. The item argument is replaced by the line
        /// built on confirm. The product is loaded again here to show its name.
        /// </summary>
        public void InserePeso(VendasDet item, int codProduto, VendasDet produtoCustomizado)
        {
            LayoutInflater layoutInflater = (LayoutInflater)GetSystemService(LayoutInflaterService);

            View popUp = layoutInflater.Inflate(Resource.Layout.pesoProd_popup, null);
            popUp.SetBackgroundColor(Color.Gray);


            PopupWindow window = new PopupWindow(popUp, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, true);
            TextView txtNomeProduto = popUp.FindViewById<TextView>(Resource.Id.txtNomeProduto);
            var produto = new ProdutoDTO().Select(codProduto, 2);
            txtNomeProduto.Text = produto.Nome;
            RadioButton radioTotal = popUp.FindViewById<RadioButton>(Resource.Id.valorRB);
            radioTotal.Checked = true;
            RadioButton radioPeso = popUp.FindViewById<RadioButton>(Resource.Id.pesoRB);
            EditText txtValor = popUp.FindViewById<EditText>(Resource.Id.txtValor);
            txtValor.Text = "";
            // Waits 100 ms away from the UI thread, then opens the soft keyboard on txtValor from
            // the UI thread.
            System.Threading.ThreadPool.QueueUserWorkItem((s) =>
            {
                System.Threading.Thread.Sleep(100);
                RunOnUiThread(() => {
                    InputMethodManager inputMethodManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
                    inputMethodManager.ShowSoftInput(txtValor, ShowFlags.Implicit);
                });
            });
            window.ShowAtLocation(popUp, GravityFlags.CenterVertical, 0, -100);

            Button btnContinuar = (Button)popUp.FindViewById(Resource.Id.btnContinuar);
            Button btnConfirmar = (Button)popUp.FindViewById(Resource.Id.btnConfirmar);



            // With numeric text, a line is built first at quantity 1 under the next SeqItem, or
            // the custom line is taken under the next SeqItem. Its quantity is then set from the
            // typed value.
            btnConfirmar.Click += delegate
            {
                if (txtValor.Text.IsNumber())
                {

                    // Without a custom line and without a loaded product, nothing is added.
                    if (produtoCustomizado == null)
                    {
                        if (produto != null)
                        {
                            IdItemPedido++;
                            produto.Qtd = 1;
                            item = ProdutoToVendasDet(produto, false, DateTime.Now);//para varejo = false
                            item.TotalItem = item.Venda * item.QtdCom + item.Acrescimo + item.Desconto;
                            item.Produto = produto;
                            pedidoAtual.det.Add(item);
                        }
                    }
                    else
                    {
                        IdItemPedido++;
                        produtoCustomizado.SeqItem = IdItemPedido;
                        item = produtoCustomizado;
                        item.TotalItem = item.Venda * item.QtdCom + item.Acrescimo + item.Desconto;
                        item.Produto = produto;
                        pedidoAtual.det.Add(produtoCustomizado);
                    }


                    // By total the amount of money is turned into a weight, e.g. 10.00 at 40.00
                    // per kg gives QtdCom 0.25; with no price the line keeps its quantity. By
                    // weight the typed number is the quantity.
                    if (radioTotal.Checked && item.Venda != 0)
                        item.QtdCom = txtValor.Text.ToDecimalAndroid() / item.Venda;
                    if (radioPeso.Checked)
                        item.QtdCom = txtValor.Text.ToDecimalAndroid();

                    // Recomputed after the quantity is set, e.g. 0.25 kg at 40.00 gives 10.00.
                    item.TotalItem = item.Venda * item.QtdCom + item.Acrescimo + item.Desconto;

                }
                window.Dismiss();
                carregarPedido();
            };

            // Closes without adding a line.
            btnContinuar.Click += delegate
            {

                window.Dismiss();
            };

        }

        private void TxtValor_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// Sends the order. A new header (Codigo 0) is filled in and sent first, and the server's
        /// reply gives its code. The lines are then stamped with that code and posted, and the
        /// screen closes once they are accepted. Each failure dismisses the progress dialog and
        /// shows the button again, so the user can retry.
        /// </summary>
        private async void BtnConcluir_Click(object sender, EventArgs e)
        {
            // A missing or empty line list sends nothing.
            if (pedidoAtual.det == null) return;
            if (pedidoAtual.det.Count == 0) return;

            if (ClicouEnviar) return;

            ClicouEnviar = true;

            // The button is hidden and a non-cancelable progress dialog covers the screen while
            // sending.
            btnConcluir.Visibility = ViewStates.Invisible;

            ProgressDialog pd = new ProgressDialog(this);
                    pd.SetCancelable(false);
                    pd.SetTitle("Contatando o servidor ...");
                    pd.Indeterminate = true;
                    pd.SetMessage("Enviando pedido, por favor aguarde ... ");
                    pd.Show();

            // A header already created, as for a reopened order, skips this block; then only the
            // lines are sent.
            if (pedidoAtual.cab.Codigo == 0)
            {
                // With no customer chosen, the person with code 2 is used as the customer.
                if (pedidoAtual.cab.CodPessoaDestina == 0)
                {
                    //aqui faz a inserção do "avulso" se for o caso.
                    pedidoAtual.cliente = new PessoaDTO().Select("Codigo", "2");
                }

                try
                {
                    // In two-screen Marketeria mode the table number comes from the "codigoVL"
                    // extra.
                    if (myGlobal.myGetConfig.TipoPDV == tipoPDV.MarketeriaDuasTelas)
                        pedidoAtual.comanda.numeroMesa = Intent.GetIntExtra("codigoVL", 0);
                }
                catch (Exception)
                {
                    "Error".AlertMsg("Não foi possível obter o ID da mesa", "OK", this);
                    return;
                    
                }


                // Fixed codes for a new sale header: parcelamento, emissor, empresa and vendedor
                // all 1, an output movement "S", and an in-progress sale operation.
                pedidoAtual.cab.CodigoParcelamento = 1;
                pedidoAtual.cab.CodPessoaEmissor = 1;
                pedidoAtual.cab.CodPessoaDestina = pedidoAtual.cliente.Codigo;
                pedidoAtual.cab.CodigoOperacao = (int)CodOPVenda.VendaAndamento;
                pedidoAtual.cab.Agora = DateTime.Now;
                pedidoAtual.cab.VendaPrazo = false;
                pedidoAtual.cab.DataVenda = DateTime.Now;
                pedidoAtual.cab.ValorBruto = 0;
                pedidoAtual.cab.ValorDesconto = 0;
                pedidoAtual.cab.TipoMovimento = "S";
                pedidoAtual.cab.CodigoEmpresa = 1;
                pedidoAtual.cab.CodigoVendedor = 1;
                pedidoAtual.cab.OBS = pedidoAtual.cab.OBS ?? "";
                // The one-screen Marketeria mode takes the cupom number from the comanda's table,
                // and every other mode takes it from the agenda's table.
                pedidoAtual.cab.NumeroCupom = myGlobal.myGetConfig.TipoPDV == tipoPDV.MarketeriaUmaTela ? pedidoAtual.comanda.numeroMesa : pedidoAtual.agenda.numeroMesa;
                pedidoAtual.cab.pessoa = pedidoAtual.cliente;
                pedidoAtual.cab.CodigoUsuario = Pedido.usuarioLogado.CodigoUsuario;
                pedidoAtual.cab.nomeVendedor = Pedido.usuarioLogado.Nome;
                pedidoAtual.cab.pessoa.CaminhoFoto = pedidoAtual.cab.pessoa.CaminhoFoto ?? "";

                // The person object is sent only when CaminhoFoto is "INSERT_CLIENTE"; otherwise
                // only CodPessoaDestina identifies the customer.
                if (pedidoAtual.cab.pessoa.CaminhoFoto != "INSERT_CLIENTE")
                    pedidoAtual.cab.pessoa = null;

                // The restaurant and both Marketeria modes send the header with status 1, to the
                // kitchen.
                if (myGlobal.myGetConfig.TipoPDV == tipoPDV.MarketeriaUmaTela || myGlobal.myGetConfig.TipoPDV == tipoPDV.MarketeriaDuasTelas || myGlobal.myGetConfig.TipoPDV == tipoPDV.RESTAURANTE)
                    pedidoAtual.cab.CodigoStatus = 1;

                // The server returns the header; a Codigo still at 0 means it was not created.
                pedidoAtual.cab = await new PedidoRequest().enviaCab(pedidoAtual.cab, this);


                if (pedidoAtual.cab.Codigo == 0)
                {
                    pd.Dismiss();
                    pd.Dispose();
                    "Atenção".AlertMsg("Falha ao enviar o pedido", "OK", this);
                    ClicouEnviar = false;
                    btnConcluir.Visibility = ViewStates.Visible;
                    return;
                }
                // In both Marketeria modes the header is read back from the server by its cupom
                // number.
                if (myGlobal.myGetConfig.TipoPDV == tipoPDV.MarketeriaUmaTela || myGlobal.myGetConfig.TipoPDV == tipoPDV.MarketeriaDuasTelas)
                {
                    var comanda = await new PedidoAPI().obterPedido(this, 0, pedidoAtual.cab.NumeroCupom, false, false);
                    pedidoAtual.cab = comanda.cab;
                }

                // In two-screen mode the table is posted as occupied, linked to the new header
                // through its OBS, e.g. header 57 gives "CodigoCab=57;".
                if (myGlobal.myGetConfig.TipoPDV == tipoPDV.MarketeriaDuasTelas)
                {
                    VendasLocacao vl = new VendasLocacao();

                    vl.Codigo = CodigoVL;
                    vl.CodigoUsuario = pedidoAtual.cab.CodigoUsuario;
                    vl.CodigoVendedor = pedidoAtual.cab.CodigoVendedor;
                    vl.DataInicio = pedidoAtual.cab.DataVenda;
                    vl.OBS = string.Format("CodigoCab={0};", pedidoAtual.cab.Codigo);
                    vl.numeroMesa = pedidoAtual.agenda.numeroMesa;
                    vl.Agora = DateTime.Now;
                    vl.nomeVendedor = Pedido.usuarioLogado.Nome;
                    vl.CodigoCliente = pedidoAtual.cab.CodPessoaDestina;
                    vl.StatusLocacao = statusLocacao.Ocupada;

                    await new CallWS(this, 30).Post<VendasLocacao>("Agenda/insere", vl);
                }
            }

            // Every line gets the header's code before the lines are sent.
            if (pedidoAtual.cab.Codigo > 0)
            {
                pedidoAtual.det.ForEach(x =>
                {
                    x.CodigoCab = pedidoAtual.cab.Codigo;
                });


                // dynamic because the reply is either a MsgError or some other type. An exception
                // is turned into a MsgError with Codigo -1, so a single type check covers both
                // failure paths.
                dynamic msg = null;


                try
                {
                    msg = await new PedidoRequest().enviaItens<List<VendasDet>>(pedidoAtual.det, pedidoAtual.cab.Codigo, pedidoAtual.comanda.numeroMesa);
                }
                catch (Exception ex)
                {
                    msg = new MsgError() { Codigo = -1, Descricao = ex.Message };
                }


                if (msg.GetType() == typeof(MsgError))
                {
                    pd.Dismiss();
                    pd.Dispose();
                    "Atenção".AlertMsg(((MsgError)msg).Descricao, "OK", this);
                    ClicouEnviar = false;
                    btnConcluir.Visibility = ViewStates.Visible;

                }
                else
                {
                    // On success the product panel is cleared and the screen closes.
                    pd.Dismiss();
                    pd.Dispose();
                    var gridWrapper = FindViewById<TableLayout>(Resource.Id.gridProdutoWrapper);
                    gridWrapper.RemoveAllViews();
                    Finish();
                }
            }

        }
    }
}
