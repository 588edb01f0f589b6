/*
 * Android screen that lets the user browse product images stored on the device, grouped in one
 * folder per line under /sdcard/VirtualStore/Imagens/. It shows a button for each folder whose
 * name appears in a product name returned by ProdutoDTO. Choosing a line, or searching a reference
 * inside the chosen line, fills the list with images. Tapping an image passes the current order,
 * serialized as JSON, to ActVendaCalcado and closes this screen. The selected line is kept in
 * txtLinha, which the line-button handler sets before ListarProd reads it. The static
 * Pedido.activityOrigem value can switch the screen to view-only by hiding the cart and ignoring
 * image taps.
 */
namespace GalvaVan
{
    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.Graphics;
    using Android.Net;
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using Config;
    using DTO;
    using Entidades;
    using Entidades.Complex;
    using Extensions;
    using ModelView;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using GalvaVan.Misc;

    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden)]
    public class ActListaCalcados : Activity
    {
        /// <summary>
        /// linListaC is looked up again and cleared at the start of each listing, so each listing
        /// replaces the images shown before.
        /// </summary>
        LinearLayout linListaC, linPesqProd;
        Button btnPesqProd;
        ImageView imgs;
        /// <summary>
        /// Adapter for the Gallery rows built by ListarProdutos; it is replaced for every row.
        /// </summary>
        ImageAdapter imgA;
        EditText txtNomeProd;
        /// <summary>
        /// Reassigned by every ProdutoDTO query in this class, so it holds only the result of the
        /// latest query, not a fixed catalogue.
        /// </summary>
        List<Produtos> produtos = new List<Produtos>();
        int AlturaTela, LarguraTela;
        /// <summary>
        /// The line button currently highlighted, so that choosing another line can restore its
        /// colours.
        /// </summary>
        Button OldButton;
        Button botao;
        /// <summary>
        /// Name of the selected line, taken from the text of the button that was clicked. It stays
        /// empty until a line is chosen, and while it is empty ListarProd finds no folder.
        /// </summary>
        string txtLinha = "";

        /// <summary>
        /// When true, images are shown without click handlers, so they cannot start a sale.
        /// </summary>
        public bool Consulta { get; set; }
        public Entidades.Complex.Pedido pedidoAtual { get; set; }
        public Pessoas pessoaAtual { get; set; }
        /// <summary>
        /// Passed through unchanged to ActVendaCalcado in every intent this screen starts.
        /// </summary>
        string fileNameXML { get; set; }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ActionBar.Hide();
            SetContentView(Resource.Layout.ListaCalcados);

            // A missing extra becomes an empty string, so later code never receives null here.
            fileNameXML = Intent.GetStringExtra("fileNameXML") == null ? "" : Intent.GetStringExtra("fileNameXML");
            Consulta = Intent.GetBooleanExtra("Consulta", false);

            // Client for a new order; it is only deserialized when the extra holds text.
            string pes = Intent.GetStringExtra("pessoaJson") == null ? "" : Intent.GetStringExtra("pessoaJson");
            if (pes.Length > 0)
            {
                this.pessoaAtual = JsonConvert.DeserializeObject<Pessoas>(pes);
            }

            // With no order JSON a fresh order is started for pessoaAtual, so pessoaJson must be
            // supplied in that case; otherwise the order arriving from the previous screen is
            // restored.
            string itenspedido = Intent.GetStringExtra("jsonItem") == null ? "" : Intent.GetStringExtra("jsonItem");
            if (itenspedido.Length == 0)
            {
                this.pedidoAtual = new Entidades.Complex.Pedido();
                this.pedidoAtual.cliente = this.pessoaAtual;
                // Copies the client's code into the order header so the header and the client
                // object refer to the same person.
                this.pedidoAtual.cab.CodPessoaDestina = this.pedidoAtual.cliente.Codigo;
            }
            else
            {
                this.pedidoAtual = JsonConvert.DeserializeObject<Entidades.Complex.Pedido>(itenspedido);
            }

            // Screen size in pixels; every dynamic view below is sized from these two values.
            AlturaTela = Resources.DisplayMetrics.HeightPixels;
            LarguraTela = Resources.DisplayMetrics.WidthPixels;

            var btnHome = FindViewById<ImageButton>(Resource.Id.btnHome);
            btnHome.Click += BtnHome_Click;
            var btnCarrinho = FindViewById<ImageButton>(Resource.Id.btnCarrinhoCalcados);
            btnCarrinho.Click += BtnCarrinho_Click;

            var lblCliente = FindViewById<TextView>(Resource.Id.lblClientenomeCalcados);
            lblCliente.SetText(this.pedidoAtual.cliente.Nome, TextView.BufferType.Normal);

            // Builds the line buttons before the search controls are wired, so the first screen
            // shows the lines and no images.
            obterLinhas();

            linPesqProd = FindViewById<LinearLayout>(Resource.Id.linPesqProdCalcados);
            linPesqProd.SetGravity(GravityFlags.Center);

            txtNomeProd = FindViewById<EditText>(Resource.Id.txtNomeProdCalcados);
            btnPesqProd = FindViewById<Button>(Resource.Id.btnBuscarCalcados);
            btnPesqProd.Click += BtnPesqProd_Click;
            // In view-only mode the cart is hidden, because no order should be opened from here.
            if(Pedido.activityOrigem == Pedido.ActivityOrigem.SomenteConsultaProduto)
            {
                btnCarrinho.Visibility = ViewStates.Invisible;
            }
        }

        private void BtnCarrinho_Click(object sender, EventArgs e)
        {
            // An empty order has nothing to show, so the user only gets a warning and stays on
            // this screen.
            if (this.pedidoAtual.det.Count == 0)
            {
                ExtensionMisc.AlertMsg("Atenção", "Não há itens no pedido.", "OK", this);
            }
            else
            {
                // VerPedido tells the sale screen to open the order itself rather than a product;
                // the order travels as JSON and this screen closes.
                var i = new Intent(this, typeof(ActVendaCalcado));
                var itenspedido = JsonConvert.SerializeObject(this.pedidoAtual);
                i.PutExtra("VerPedido", true);
                i.PutExtra("jsonItem", itenspedido);
                i.PutExtra("fileNameXML", fileNameXML);
                StartActivity(i);
                Finish();
            }
        }

        public void obterLinhas()
        {
            // Queries the products whose names are later matched against the image folder names.
            produtos = new ProdutoDTO().SelectList("Linha ", 0, 0, 2, false, "");

            if (produtos.Count > 0)
            {
                LinearLayout linLista = FindViewById<LinearLayout>(Resource.Id.linListaCalcados);
                // The list is rebuilt only when the query returns products; with an empty result
                // any previous buttons stay.
                linLista.RemoveAllViews();

                var nomeLinha = "";
                //Listar todas as linhas que contem no diretorio do cliente
                var linhasDir = Directory.GetDirectories("/sdcard/VirtualStore/Imagens/");
                for (int i = 0; i < linhasDir.Length; i++)
                {
                    string[] linha = linhasDir[i].Split('/');
                    // Splitting "/sdcard/VirtualStore/Imagens/Botas" on '/' gives "", "sdcard",
                    // "VirtualStore", "Imagens", "Botas", so index 4 is the folder name.
                    var nomedaLinha = linha[4].ToLower();

                    // Case-insensitive containment: folder "botas" matches a product named "Linha
                    // Botas". If several products match, the first one wins, and a folder with no
                    // match gets no button.
                    Produtos linhaAtual = produtos.FirstOrDefault(x => x.Nome.ToLower().Contains(nomedaLinha));
                    if (linhaAtual != null)
                    {
                        nomeLinha = linha[4];
                        Button NewButton = new Button(this);
                        // Width and height are derived from the screen size with the values 20 and
                        // 10.
                        NewButton.SetWidth(Extension.ConvertPXtoPercent(LarguraTela, 20));
                        NewButton.SetHeight(Extension.ConvertPXtoPercent(AlturaTela, 10));
                        NewButton.Gravity = GravityFlags.Center;
                        NewButton.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);
                        NewButton.SetTypeface(null, TypefaceStyle.Bold);
                        NewButton.SetText(nomeLinha, TextView.BufferType.Normal);
                        NewButton.SetBackgroundColor(Color.SlateGray);
                        // The button text keeps the folder's original casing, because
                        // BtnLinha_Click copies it into txtLinha and it is used again to build
                        // paths.
                        NewButton.Tag = linhaAtual.Codigo;
                        NewButton.Click += BtnLinha_Click;
                        linLista.AddView(NewButton);
                    }
                }
            }
        }

        void BtnPesqProd_Click(object sender, EventArgs e)
        {
            // Searches within the currently selected line using the typed reference.
            ListarProd(txtNomeProd.Text);
        }

        public override void OnBackPressed()
        {
            // Back only closes this screen, without the order JSON handoff that the cart and image
            // taps perform.
            Finish();
        }
        public void ListarProd(string referencia = "")
        {
            linListaC = FindViewById<LinearLayout>(Resource.Id.linListaProdCalcado);
            linListaC.RemoveAllViews();
            string[] imgFiles = new string[] { };
            string nomeDiretorio = "";

            // Removes newlines the text box may contain, so that the reference can be used as a
            // file name.
            referencia = referencia.Replace("\n", "");

            // Without a selected line, no folder is read and imgFiles stays empty. Only a
            // non-empty reference can then reach the single-image block below.
            if (this.txtLinha != "")
            {
                this.produtos = new ProdutoDTO().SelectList(txtLinha, 0, 0, 2, false, "");
                if(produtos.Count > 0)
                {
                    nomeDiretorio = "/sdcard/VirtualStore/Imagens/" + txtLinha + "/";
                    // If the line folder is missing, the method returns with the list already
                    // cleared and shows no message.
                    if (Directory.Exists(nomeDiretorio))
                    {
                        if (referencia != "")
                        {
                            // A reference is checked as "<reference>.jpg" inside the line folder,
                            // so "123" looks for ".../Botas/123.jpg" and the lower-case extension
                            // is required.
                            nomeDiretorio = "/sdcard/VirtualStore/Imagens/" + txtLinha + "/" + referencia + ".jpg";
                            if (File.Exists(nomeDiretorio))
                            {
                                // The file exists, so imgFiles stays empty and the single-image
                                // block below rebuilds this path and shows it.
                                nomeDiretorio = "";
                            }
                            else
                            {
                                // The alert is shown and the method returns with the list empty.
                                ExtensionMisc.AlertMsg("Atenção", "Referência não encontrada", "OK", this);

                                referencia = "";
                                return;
                            }
                        }
                        else
                        {
                            // Without a reference, every file in the line folder is listed.
                            imgFiles = Directory.GetFiles(nomeDiretorio);
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            }

            // Builds one titled panel per image file of the line.
            if (imgFiles.Length > 0)
            {
                for (int i = 0; i < imgFiles.Length; i++)
                {
                    //Layout que irá conter a imagem do produto
                    LinearLayout.LayoutParams param = new LinearLayout.LayoutParams(Extension.ConvertPXtoPercent(LarguraTela, 100), LinearLayout.LayoutParams.WrapContent);
                    param.SetMargins(0, Extension.ConvertPXtoPercent(AlturaTela, 3), 0, 0);
                    LinearLayout linLista = new LinearLayout(this);

                    linLista.LayoutParameters = param;
                    linLista.SetMinimumWidth(25);
                    linLista.SetMinimumHeight(25);
                    linLista.SetGravity(GravityFlags.CenterHorizontal);
                    linLista.Orientation = Orientation.Vertical;
                    linLista.SetBackgroundColor(Color.AntiqueWhite);
                    linLista.SetPadding(0, Extension.ConvertPXtoPercent(AlturaTela, 3), 0, Extension.ConvertPXtoPercent(AlturaTela, 3));
                    // For "/sdcard/VirtualStore/Imagens/Botas/123.jpg" index 5 is "123.jpg".
                    string[] diretorio = imgFiles[i].Split('/');
                    // Both extension casings are removed, so the title reads "BOTAS   REF. 123".
                    var codProd = diretorio[5].Replace(".jpg", "").Replace(".JPG", "");
                    string txtLBLImagem = txtLinha.ToUpper() + "   REF. " + codProd;

                    LinearLayout.LayoutParams paramsTextView = new LinearLayout.LayoutParams(Extension.ConvertPXtoPercent(LarguraTela, 95), Extension.ConvertPXtoPercent(AlturaTela, 6));
                    paramsTextView.SetMargins(0, 0, 0, Extension.ConvertPXtoPercent(AlturaTela, 2));
                    TextView txvTituloImagem = new TextView(this);
                    txvTituloImagem.LayoutParameters = paramsTextView;
                    txvTituloImagem.SetTextColor(Color.Black);
                    txvTituloImagem.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
                    txvTituloImagem.SetTextSize(Android.Util.ComplexUnitType.Sp, 20);
                    txvTituloImagem.SetText(txtLBLImagem, TextView.BufferType.Normal);

                    Android.Net.Uri imgUri = Android.Net.Uri.Parse(imgFiles[i]);

                    // The product query runs again for every image, and an image is shown only
                    // while it returns products.
                    produtos = new ProdutoDTO().SelectList(txtLinha, 0, 0, 2, false, "");
                    if(produtos.Count > 0)
                    {
                        LinearLayout.LayoutParams paramsImg = new LinearLayout.LayoutParams(Extension.ConvertPXtoPercent(LarguraTela, 95), Extension.ConvertPXtoPercent(AlturaTela, 50));
                        imgs = new ImageView(this);
                        imgs.LayoutParameters = paramsImg;
                        imgs.SetImageURI(imgUri);
                        imgs.Tag = imgFiles[i];
                        // Tags hold the full file path, which Imgs_Click splits to name the
                        // product.
                        if (!Consulta)
                        {
                            imgs.Click += Imgs_Click;
                        }
                        linLista.AddView(txvTituloImagem);
                        linLista.AddView(imgs);
                        linListaC.AddView(linLista);
                    }
                }
            }

            // Single-reference result: shown when a reference was typed and its file was found.
            if (referencia.Length > 0)
            {
                LinearLayout.LayoutParams param = new LinearLayout.LayoutParams(Extension.ConvertPXtoPercent(LarguraTela, 100), LinearLayout.LayoutParams.WrapContent);
                param.SetMargins(0, Extension.ConvertPXtoPercent(AlturaTela, 3), 0, 0);
                LinearLayout linLista = new LinearLayout(this);

                linLista.LayoutParameters = param;
                linLista.SetMinimumWidth(25);
                linLista.SetMinimumHeight(25);
                linLista.SetGravity(GravityFlags.CenterHorizontal);
                linLista.Orientation = Orientation.Vertical;
                linLista.SetBackgroundColor(Color.AntiqueWhite);
                linLista.SetPadding(0, Extension.ConvertPXtoPercent(AlturaTela, 3), 0, Extension.ConvertPXtoPercent(AlturaTela, 3));

                StringBuilder txtLBLImagem = new StringBuilder();
                // The title and the query text are built only from a selected line; with no line
                // both stay empty.
                if (txtLinha.Length > 0)
                {
                    txtLBLImagem.Append(txtLinha).Append(" REFERENCIA " + referencia
                        .Replace(".jpg", "")
                        .Replace(".JPG", ""));
                }

                LinearLayout.LayoutParams paramsTextView = new LinearLayout.LayoutParams(Extension.ConvertPXtoPercent(LarguraTela, 95), Extension.ConvertPXtoPercent(AlturaTela, 6));
                paramsTextView.SetMargins(0, 0, 0, Extension.ConvertPXtoPercent(AlturaTela, 2));
                TextView txvTituloImagem = new TextView(this);
                txvTituloImagem.LayoutParameters = paramsTextView;
                txvTituloImagem.SetTextColor(Color.Black);
                txvTituloImagem.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
                txvTituloImagem.SetTextSize(Android.Util.ComplexUnitType.Sp, 20);
                txvTituloImagem.SetText(txtLBLImagem.ToString(), TextView.BufferType.Normal);

                // Same path that was checked for existence above, including the ".jpg" extension.
                nomeDiretorio = "/sdcard/VirtualStore/Imagens/" + txtLinha + "/" + referencia + ".jpg";
                Android.Net.Uri imgUri = Android.Net.Uri.Parse(nomeDiretorio);

                // The query text is the title, for example "Botas REFERENCIA 123", with "Ê"
                // replaced by "E". The image appears only when the query returns products.
                produtos = new ProdutoDTO().SelectList(txtLBLImagem.ToString().Replace("Ê", "E"), 0, 0, 2, false, "");

                if (produtos.Count > 0)
                {
                    LinearLayout.LayoutParams paramsImg = new LinearLayout.LayoutParams(Extension.ConvertPXtoPercent(LarguraTela, 95), Extension.ConvertPXtoPercent(AlturaTela, 50));
                    imgs = new ImageView(this);
                    imgs.LayoutParameters = paramsImg;
                    imgs.SetImageURI(imgUri);
                    imgs.Tag = nomeDiretorio;
                    if (!Consulta)
                    {
                        imgs.Click += Imgs_Click;
                    }
                    linLista.AddView(txvTituloImagem);
                    linLista.AddView(imgs);
                    linListaC.AddView(linLista);
                }
            }
        }

        private void Imgs_Click(object sender, EventArgs e)
        {
            // Images stay visible in view-only mode, but tapping them does nothing.
            if(Pedido.activityOrigem == Pedido.ActivityOrigem.SomenteConsultaProduto)
            {
                return;
            }
            // The tag is the full image path set when the list was built.
            var nomeDiretorio = ((ImageView)sender).Tag.ToString();

            string[] nomeRef = nomeDiretorio.Split('/');
            // "/sdcard/VirtualStore/Imagens/Botas/123.jpg" becomes "Linha Botas Referencia 123";
            // the extension is removed after the text is joined.
            var nomeProduto = ("Linha " + nomeRef[4] + " Referencia " + nomeRef[5]).Replace(".JPG", "").Replace(".jpg", "");

            var i = new Intent(this, typeof(ActVendaCalcado));
            var itenspedido = JsonConvert.SerializeObject(this.pedidoAtual);
            i.PutExtra("jsonItem", itenspedido);
            i.PutExtra("fileNameXML", fileNameXML);
            i.PutExtra("nomeProduto", nomeProduto);
            StartActivity(i);
            // The order goes forward as JSON together with the product name, and this screen
            // closes.
            Finish();
        }

        async void BtnLinha_Click(object sender, EventArgs e)
        {
            botao = (Button)sender;

            // The line name is read before the button text is replaced with "Aguarde...", so
            // txtLinha keeps the real name.
            txtLinha = botao.Text;
            botao.RefreshDrawableState();
            botao.Enabled = false;
            botao.Text = "Aguarde...";
            botao.SetTextColor(Color.LightGray);
            botao.SetBackgroundColor(Color.DarkGray);

            // The short pause lets the disabled, grey "Aguarde..." state be drawn before the
            // slower listing work runs.
            await Task.Delay(100);

            // The previous selection gets its normal colours back. A listing also runs here, so
            // when an earlier line exists ListarProd runs twice in one click.
            if (OldButton != null)
            {
                OldButton.SetBackgroundColor(Color.SlateGray);
                OldButton.SetTextColor(Color.White);
                ListarProd("");
            }
            OldButton = botao;
            // Both sides refer to the same button after the assignment above, so this branch runs
            // on every click, highlighting the new line and listing its images.
            if (OldButton.Background == botao.Background)
            {
                OldButton.SetBackgroundColor(Color.DarkSlateBlue);
                OldButton.SetTextColor(Color.White);
                ListarProd("");
            }

            // Restores the label from the saved name and re-enables the button for the next click.
            botao.Text = txtLinha;

            // OldButton and botao are the same button here; botao is cleared, while OldButton
            // keeps the selection for the next click.
            OldButton.Enabled = true;
            botao = null;

        }

        private void ListarProdutos(string nomeDiretorio = "")
        {
            //Definir o Layout que irá conter todos os itens
            linListaC = FindViewById<LinearLayout>(Resource.Id.linListaProdCalcado);
            linListaC.RemoveAllViews();

            string[] ListaDir = new string[] { };
            string nomeCompleto = "";

            //Verificar se o nome Diretório está preenchido
            //Se não, é listado todos os diretórios, se sim, listar somente os arquivos do diretório selecionado
            nomeDiretorio = nomeDiretorio.Replace("\n", "");
            // A folder name lists the files in that folder and returns quietly if the folder is
            // missing; an empty name lists every line folder under the image root.
            if (nomeDiretorio != "")
            {
                nomeCompleto = "/sdcard/VirtualStore/Imagens/" + nomeDiretorio + "/";
                if (Directory.Exists(nomeCompleto))
                {
                    ListaDir = Directory.GetFiles(nomeCompleto);
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Root mode: each subfolder becomes one Gallery row.
                ListaDir = Directory.GetDirectories("/sdcard/VirtualStore/Imagens/");
            }

            //Listar todas as linhas que contem no diretorio do cliente
            if (ListaDir.Length > 0)
            {
                for (int i = 0; i < ListaDir.Length; i++)
                {
                    string[] partes = ListaDir[i].Split('/');
                    // Rebuilds "/sdcard/VirtualStore/Imagens/" from the first path parts, whatever
                    // file or folder the entry is.
                    string diretorioBase = "/" + partes[1] + "/" + partes[2] + "/" + partes[3] + "/";

                    //Layout que irá conter a imagem do produto
                    LinearLayout.LayoutParams param = new LinearLayout.LayoutParams(Extension.ConvertPXtoPercent(LarguraTela, 100), LinearLayout.LayoutParams.WrapContent);
                    param.SetMargins(0, Extension.ConvertPXtoPercent(AlturaTela, 3), 0, 0);
                    LinearLayout linProd = new LinearLayout(this);

                    linProd.LayoutParameters = param;
                    linProd.SetMinimumWidth(25);
                    linProd.SetMinimumHeight(25);
                    linProd.SetGravity(GravityFlags.CenterHorizontal);
                    linProd.Orientation = Orientation.Vertical;
                    linProd.SetBackgroundColor(Color.AntiqueWhite);
                    linProd.SetPadding(0, Extension.ConvertPXtoPercent(AlturaTela, 3), 0, Extension.ConvertPXtoPercent(AlturaTela, 3));

                    string stringImagem = "";


                    // In folder mode the title and adapter come from diretorioBase, not from the
                    // file itself; in root mode they use the subfolder.
                    if (nomeDiretorio != "")
                    {
                        stringImagem = (new DirectoryInfo(diretorioBase)).Name;
                    }
                    else
                    {
                        stringImagem = (new DirectoryInfo(ListaDir[i])).Name;
                    }

                    LinearLayout.LayoutParams paramsTextView = new LinearLayout.LayoutParams(Extension.ConvertPXtoPercent(LarguraTela, 95), Extension.ConvertPXtoPercent(AlturaTela, 6));
                    paramsTextView.SetMargins(0, 0, 0, Extension.ConvertPXtoPercent(AlturaTela, 2));
                    TextView txvTituloImagem = new TextView(this);
                    txvTituloImagem.LayoutParameters = paramsTextView;
                    txvTituloImagem.SetTextColor(Color.Black);
                    txvTituloImagem.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
                    txvTituloImagem.SetTextSize(Android.Util.ComplexUnitType.Sp, 20);
                    txvTituloImagem.SetText(stringImagem, TextView.BufferType.Normal);

                    if (nomeDiretorio != "")
                    {
                        // The adapter receives a directory path and supplies the Gallery items
                        // from it.
                        imgA = new ImageAdapter(this, diretorioBase);
                    }
                    else
                    {
                        imgA = new ImageAdapter(this, ListaDir[i]);
                    }
                    LinearLayout.LayoutParams paramsGallery = new LinearLayout.LayoutParams(Extension.ConvertPXtoPercent(LarguraTela, 95), Extension.ConvertPXtoPercent(AlturaTela, 50));
                    Gallery gallery = new Gallery(this);
                    gallery.Adapter = imgA;
                    gallery.LayoutParameters = paramsGallery;
                    // The row tag is the entry path, replaced by the root path in folder mode.
                    gallery.Tag = ListaDir[i];
                    if (nomeDiretorio != "")
                    {
                        gallery.Tag = diretorioBase;
                    }
                    // Tapping a gallery item either closes the screen, when the order already has
                    // items, or opens a sale screen.
                    gallery.ItemClick += (sender, args) =>
                    {
                        // The tag comes from the item view created by ImageAdapter. Path segment 4
                        // is sent as nomeArquivo and segment 3 as linha.
                        var nomeSelecionado = (string)args.View.Tag;

                        string[] divDir = nomeSelecionado.Split('/');
                        string linha = divDir[4];
                        string diretorio = divDir[3];

                        // An order that already has items is not replaced; the screen just closes.
                        if (pedidoAtual.det.Count > 0)
                        {
                            this.Finish();
                            return;
                        }

                        // This intent carries no order JSON or fileNameXML, unlike the other paths
                        // to ActVendaCalcado.
                        var intent = new Intent(this, typeof(ActVendaCalcado));
                        intent.PutExtra("nomeArquivo", linha);
                        intent.PutExtra("linha", diretorio);
                        StartActivity(intent);
                        Finish();
                    };

                    linProd.AddView(txvTituloImagem);
                    linProd.AddView(gallery);
                    linListaC.AddView(linProd);
                }
            }
            else
            {
                // Shown when the image root has no subfolders, or when the chosen folder has no
                // files.
                GalvaVan.Misc.ExtensionMisc.AlertMsg("ATENÇÃO", "Nenhuma linha encontrada.", "OK", this);
                return;
            }
        }
        protected override void OnResume()
        {
            base.OnResume();
        }

        void BtnHome_Click(object sender, EventArgs e)
        {
            // The shared origin flag is reset before closing, so screens that read it later no
            // longer see view-only mode.
            Pedido.activityOrigem = Pedido.ActivityOrigem.Indefinido;
            Finish();
        }
    }
}
