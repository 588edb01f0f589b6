/*
 * Builds the home screen that a logged-in user sees. It loads the ActInicioPDV layout and then
 * sizes each tile row in code from the screen's pixel width and height. It fills each tile with a
 * colored image panel and a colored text panel, and wires clicks that open the next screens. Most
 * navigation handlers first write Pedido.activityOrigem, a static value, and then start the target
 * activity. The in-progress tile shows how many files sit in the orders folder; it is refreshed
 * once at the end of OnCreate and again on every OnResume. Logoff clears the stored credentials,
 * writes the config and returns to ActLogin.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Util;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Graphics;
using Android.Widget;
using Entidades;
using static GalvaVan.Misc.ExtensionMisc;
using GalvaVan.Misc;
using System.Net.Http;
using GalvaVan.Localiza;
using Newtonsoft.Json;

namespace GalvaVan
{
    /// <summary>
    /// Portrait-only. With SingleTask, Android routes a new launch to an instance already in the
    /// task instead of stacking a second copy.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = Android.Content.PM.LaunchMode.SingleTask)]
    public class ActInicioPDV : Activity
    {
        /// <summary>
        /// Kept as a field, not a local, because AtualizaNumPedidos rewrites its text from both
        /// OnCreate and OnResume. It is created in OnCreate, so nothing may call AtualizaNumPedidos
        /// before that point.
        /// </summary>
        TextView tvNumAndamento;
        private ImageButton btnLogoff, btnSincronizar;
        /// <summary>
        /// Raw pixel size of the display, read once in OnCreate. Every size and margin in the
        /// screen is derived from these two values or from layout params computed from them.
        /// </summary>
        int LarguraTela, AlturaTela;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ActInicioPDV);
            ActionBar.Hide();
            // Later calls pass these pixel sizes to ConvertPXtoPercent with a second number. A
            // value is only fixed if the view is created again.
            LarguraTela = this.Resources.DisplayMetrics.WidthPixels;
            AlturaTela = this.Resources.DisplayMetrics.HeightPixels;

            #region  Novo Pedido
            // Each tile row follows the same scheme. The row gets 94 of the width with margins of
            // 3 on each side, so the width arguments total 3 + 94 + 3 = 100. The row gets 17 of
            // the height. Inside it, an image panel takes 30 and a text panel takes 70 of the
            // width, which again totals 100.
            LinearLayout.LayoutParams lp1 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 94), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
            // Only this first row gets a top margin (5); the rows below pass 0 for the top and 3
            // for the bottom.
            lp1.SetMargins(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 3), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 5), Extensions.Extension.ConvertPXtoPercent(LarguraTela, 3), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 3));
            // The outer row comes from the XML layout. Its children are created in code and added
            // at the end of the region, image panel first and then text panel, which puts the
            // image on the left of the horizontal row.
            LinearLayout linNovoPedido = FindViewById<LinearLayout>(Resource.Id.linNovoPedido);
            linNovoPedido.LayoutParameters = lp1;
            linNovoPedido.Orientation = Orientation.Horizontal;
            linNovoPedido.Click += linNovoPedido_Click;

            LinearLayout.LayoutParams lp2 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 30), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
            LinearLayout linNovoPedidoImagem = new LinearLayout(this);
            linNovoPedidoImagem.LayoutParameters = lp2;
            linNovoPedidoImagem.Orientation = Orientation.Horizontal;
            linNovoPedidoImagem.SetBackgroundColor(Color.Rgb(0, 100, 0));
            linNovoPedidoImagem.SetGravity(GravityFlags.Center);
            ImageView ivNovoPedidoImagem = new ImageView(this);
            ivNovoPedidoImagem.SetImageResource(Resource.Drawable.newPedido);
            linNovoPedidoImagem.AddView(ivNovoPedidoImagem);

            LinearLayout.LayoutParams lp3 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 70), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
            LinearLayout linNovoPedidoTexto = new LinearLayout(this);
            linNovoPedidoTexto.LayoutParameters = lp3;
            linNovoPedidoTexto.Orientation = Orientation.Vertical;
            linNovoPedidoTexto.SetGravity(GravityFlags.Center);
            // The left padding is derived from lp3.Width, the text panel's own pixel width already
            // computed above, not from the screen width.
            linNovoPedidoTexto.SetPadding(Extensions.Extension.ConvertPXtoPercent(lp3.Width, 5), 0, 0, 0);
            linNovoPedidoTexto.SetBackgroundColor(Color.Rgb(34, 139, 34));
            TextView tvNovoPedido = new TextView(this);
            tvNovoPedido.SetTextSize(ComplexUnitType.Sp, 27);
            tvNovoPedido.SetTextColor(Color.White);
            tvNovoPedido.SetText("NOVO PEDIDO", TextView.BufferType.Normal);
            linNovoPedidoTexto.AddView(tvNovoPedido);

            linNovoPedido.AddView(linNovoPedidoImagem);
            linNovoPedido.AddView(linNovoPedidoTexto);
            #endregion

            #region Pedidos em Andamento
            LinearLayout.LayoutParams lp7 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 94), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
            lp7.SetMargins(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 3), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 0), Extensions.Extension.ConvertPXtoPercent(LarguraTela, 3), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 3));
            LinearLayout linPedidosEmAndamento = FindViewById<LinearLayout>(Resource.Id.linPedidosEmAndamento);
            linPedidosEmAndamento.LayoutParameters = lp7;
            linPedidosEmAndamento.Orientation = Orientation.Horizontal;
            linPedidosEmAndamento.Click += linPedidosEmAndamento_Click;

            LinearLayout.LayoutParams lp8 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 30), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
            LinearLayout linPedidosEmAndamentoImagem = new LinearLayout(this);
            linPedidosEmAndamentoImagem.LayoutParameters = lp8;
            linPedidosEmAndamentoImagem.Orientation = Orientation.Horizontal;
            linPedidosEmAndamentoImagem.SetBackgroundColor(Color.Rgb(139, 37, 0));
            linPedidosEmAndamentoImagem.SetGravity(GravityFlags.Center);
            ImageView ivPedidosEmAndamentoImagem = new ImageView(this);
            ivPedidosEmAndamentoImagem.SetImageResource(Resource.Drawable.pedidosEmandamento);
            linPedidosEmAndamentoImagem.AddView(ivPedidosEmAndamentoImagem);

            LinearLayout.LayoutParams lp9 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 70), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
            LinearLayout linPedidosEmAndamentoTexto = new LinearLayout(this);
            linPedidosEmAndamentoTexto.LayoutParameters = lp9;
            linPedidosEmAndamentoTexto.Orientation = Orientation.Vertical;
            linPedidosEmAndamentoTexto.SetGravity(GravityFlags.Center);
            // Here the padding is derived from lp8, the image panel's params. The second argument,
            // 0, gives a top padding of zero, the same as in the first tile.
            linPedidosEmAndamentoTexto.SetPadding(Extensions.Extension.ConvertPXtoPercent(lp8.Width, 5), Extensions.Extension.ConvertPXtoPercent(lp8.Height, 0), 0, 0);
            linPedidosEmAndamentoTexto.SetBackgroundColor(Color.Rgb(255, 69, 0));
            // No text is set here. AtualizaNumPedidos fills in the two-digit count at the end of
            // OnCreate and again in OnResume.
            tvNumAndamento = new TextView(this);
            tvNumAndamento.SetTextSize(ComplexUnitType.Sp, 33);
            tvNumAndamento.SetTextColor(Color.White);
           
            TextView tvPedidosEmAndamento = new TextView(this);
            tvPedidosEmAndamento.SetTextSize(ComplexUnitType.Sp, 14);
            tvPedidosEmAndamento.SetTextColor(Color.White);
            tvPedidosEmAndamento.SetText("PEDIDOS EM ANDAMENTO", TextView.BufferType.Normal);
            // The count goes above the label because the text panel is vertical and children are
            // stacked in the order they are added.
            linPedidosEmAndamentoTexto.AddView(tvNumAndamento);
            linPedidosEmAndamentoTexto.AddView(tvPedidosEmAndamento);

            linPedidosEmAndamento.AddView(linPedidosEmAndamentoImagem);
            linPedidosEmAndamento.AddView(linPedidosEmAndamentoTexto);
            #endregion

            #region  Linha btnProdutos
            LinearLayout.LayoutParams lp4 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 94), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
            lp4.SetMargins(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 3), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 0), Extensions.Extension.ConvertPXtoPercent(LarguraTela, 3), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 3));
            var linProdutos = FindViewById<LinearLayout>(Resource.Id.linProdutos);
            linProdutos.LayoutParameters = lp4;
            linProdutos.Orientation = Orientation.Horizontal;
            linProdutos.Click += LinProdutos_Click;

            LinearLayout.LayoutParams lp5 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 30), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
            LinearLayout linProdutosImagem = new LinearLayout(this);
            linProdutosImagem.LayoutParameters = lp5;
            linProdutosImagem.Orientation = Orientation.Horizontal;
            linProdutosImagem.SetBackgroundColor(Color.Rgb(100, 149, 237));
            linProdutosImagem.SetGravity(GravityFlags.Center);
            ImageView ivProdutoImagem = new ImageView(this);
            ivProdutoImagem.SetImageResource(Resource.Drawable.produto);
            linProdutosImagem.AddView(ivProdutoImagem);

            LinearLayout.LayoutParams lp6 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 70), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
            LinearLayout linProdutosTexto = new LinearLayout(this);
            linProdutosTexto.LayoutParameters = lp6;
            linProdutosTexto.Orientation = Orientation.Vertical;
            linProdutosTexto.SetGravity(GravityFlags.Center);
            linProdutosTexto.SetPadding(Extensions.Extension.ConvertPXtoPercent(lp6.Width, 5), Extensions.Extension.ConvertPXtoPercent(lp6.Height, 0), 0, 0);
            linProdutosTexto.SetBackgroundColor(Color.Rgb(106, 90, 205));
            TextView tvProduto = new TextView(this);
            tvProduto.SetTextSize(ComplexUnitType.Sp, 27);
            tvProduto.SetTextColor(Color.White);
            tvProduto.SetText("PRODUTOS", TextView.BufferType.Normal);
            linProdutosTexto.AddView(tvProduto);

            linProdutos.AddView(linProdutosImagem);
            linProdutos.AddView(linProdutosTexto);
            #endregion

            #region  Linha Crediário
            // Sellers (tipoUsuarioFuncao.Vendedor) skip this block. The linCrediario view declared
            // in the layout is then never resized, filled or given a click handler.
            if (Pedido.usuarioLogado.CodigoFuncao != (int)tipoUsuarioFuncao.Vendedor)
            {
                // Built only inside the role check, so for sellers this tile keeps whatever size
                // and content the XML layout gives it.
                LinearLayout.LayoutParams lp10 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 94), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
                lp10.SetMargins(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 3), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 0), Extensions.Extension.ConvertPXtoPercent(LarguraTela, 3), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 3));
                LinearLayout linCrediario = FindViewById<LinearLayout>(Resource.Id.linCrediario);
                linCrediario.LayoutParameters = lp10;
                linCrediario.Orientation = Orientation.Horizontal;
                linCrediario.Click += LinCrediario_Click;

                LinearLayout.LayoutParams lp11 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 30), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
                LinearLayout linCrediarioImagem = new LinearLayout(this);
                linCrediarioImagem.LayoutParameters = lp11;
                linCrediarioImagem.Orientation = Orientation.Horizontal;
                linCrediarioImagem.SetBackgroundColor(Color.Rgb(210, 105, 30));
                linCrediarioImagem.SetGravity(GravityFlags.Center);
                ImageView ivCrediarioImagem = new ImageView(this);
                ivCrediarioImagem.SetImageResource(Resource.Drawable.recebimento);
                linCrediarioImagem.AddView(ivCrediarioImagem);

                LinearLayout.LayoutParams lp12 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 70), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
                LinearLayout linCrediarioTexto = new LinearLayout(this);
                linCrediarioTexto.LayoutParameters = lp12;
                linCrediarioTexto.Orientation = Orientation.Vertical;
                linCrediarioTexto.SetGravity(GravityFlags.Center);
                // lp6 is the text panel params of the Produtos row. It is declared outside this if
                // block, so it is still in scope here, and its width has the same arguments as
                // lp12.
                linCrediarioTexto.SetPadding(Extensions.Extension.ConvertPXtoPercent(lp6.Width, 5), Extensions.Extension.ConvertPXtoPercent(lp6.Height, 0), 0, 0);
                linCrediarioTexto.SetBackgroundColor(Color.Rgb(244, 164, 96));
                TextView tvCrediario = new TextView(this);
                tvCrediario.SetTextSize(ComplexUnitType.Sp, 27);
                tvCrediario.SetTextColor(Color.White);
                tvCrediario.SetText("CREDIÁRIO", TextView.BufferType.Normal);
                linCrediarioTexto.AddView(tvCrediario);

                linCrediario.AddView(linCrediarioImagem);
                linCrediario.AddView(linCrediarioTexto);
            }
            #endregion
            
            #region Linha Rodapé
            //Linha do rodapé
            LinearLayout.LayoutParams lp13 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 94), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
            // Footer row, with the same 94/17 size and 3/0/3/3 margins as the tiles above. Its
            // content is the client tile added in the Incluir Cliente region.
            lp13.SetMargins(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 3), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 0), Extensions.Extension.ConvertPXtoPercent(LarguraTela, 3), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 3));
            LinearLayout linRodape = FindViewById<LinearLayout>(Resource.Id.linRodape);
            linRodape.LayoutParameters = lp13;
            linRodape.Orientation = Orientation.Horizontal;

            //Editar botão relatórios
            LinearLayout.LayoutParams lp14 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 45), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 7));
            // A right margin of 2 of the width separates this block from whatever follows it in a
            // horizontal parent.
            lp14.SetMargins(0, 0, Extensions.Extension.ConvertPXtoPercent(LarguraTela, 2), 0);
            LinearLayout linRelatorios = new LinearLayout(this);
            linRelatorios.LayoutParameters = lp14;
            linRelatorios.Orientation = Orientation.Horizontal;
            linRelatorios.SetGravity(GravityFlags.CenterVertical);
            linRelatorios.SetBackgroundColor(Color.Rgb(28, 134, 238));
            // Nested sizes are derived from the block's own params: the image area is 25 of lp14's
            // width and 100 of lp14's height.
            LinearLayout.LayoutParams lp15 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(lp14.Width, 25), Extensions.Extension.ConvertPXtoPercent(lp14.Height, 100));
            LinearLayout linRelatoriosImagem = new LinearLayout(this);
            linRelatoriosImagem.LayoutParameters = lp15;
            linRelatoriosImagem.Orientation = Orientation.Horizontal;
            ImageView ivRelatoriosImagem = new ImageView(this);
            ivRelatoriosImagem.SetImageResource(Resource.Drawable.img_relatorios);
            linRelatoriosImagem.AddView(ivRelatoriosImagem);
            TextView tvRelatorios = new TextView(this);
            tvRelatorios.SetTextSize(ComplexUnitType.Sp, 14);
            tvRelatorios.SetTextColor(Color.White);
            // The label's left padding is 4 of lp14's width. The client label further down reuses
            // the same value.
            tvRelatorios.SetPadding(Extensions.Extension.ConvertPXtoPercent(lp14.Width, 4), 0, 0, 0);
            tvRelatorios.SetText("RELATÓRIOS", TextView.BufferType.Normal);
            linRelatorios.AddView(linRelatoriosImagem);
            linRelatorios.AddView(tvRelatorios);
            #endregion

            #region baixo
            //Logoff
            btnLogoff = FindViewById<ImageButton>(Resource.Id.btnLogoff);
            // Both footer buttons come from the XML layout. Only their images and click handlers
            // are set in code.
            btnLogoff.SetImageResource(Resource.Drawable.logoff);
            btnLogoff.Click += BtnLogoff_Click;
            //Sincronizar
            btnSincronizar = FindViewById<ImageButton>(Resource.Id.btnSincronizar);
            btnSincronizar.SetImageResource(Resource.Drawable.btnSincronizar);
            btnSincronizar.Click += BtnSincronizar_Click;
            //Usuário logado
            TextView txtvwUsuario = FindViewById<TextView>(Resource.Id.txtvwUsuario);
            // Reads the name from the static Pedido.usuarioLogado, which must already be set by
            // the time this screen is created.
            txtvwUsuario.Text = Pedido.usuarioLogado.Nome;
            txtvwUsuario.SetTypeface(Android.Graphics.Typeface.SansSerif, TypefaceStyle.Bold);
            txtvwUsuario.SetTextSize(ComplexUnitType.Sp, 25);
            txtvwUsuario.SetTextColor(Color.Black);
            #endregion

            #region Incluir Cliente
            // The width is derived from lp13.Width with 100, so the client tile spans the footer
            // row's pixel width rather than the screen width.
            LinearLayout.LayoutParams lp16 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(lp13.Width, 100), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
            lp16.SetMargins(0, 0, 0, 0);
            LinearLayout linCliente = new LinearLayout(this);
            linCliente.LayoutParameters = lp16;
            linCliente.Orientation = Orientation.Horizontal;
            linCliente.SetGravity(GravityFlags.CenterVertical);
            linCliente.SetBackgroundColor(Color.Rgb(238, 201, 0));
            linCliente.Click += LinCliente_Click;
            // The image area's height comes from lp14, the reports block's params (7 of the screen
            // height), not from this tile's 17.
            LinearLayout.LayoutParams lp17 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(lp16.Width, 25), Extensions.Extension.ConvertPXtoPercent(lp14.Height, 100));
            LinearLayout linClienteImagem = new LinearLayout(this);
            linClienteImagem.LayoutParameters = lp17;
            linClienteImagem.Orientation = Orientation.Horizontal;
            ImageView ivClienteImagem = new ImageView(this);
            ivClienteImagem.SetImageResource(Resource.Drawable.img_cliente);
            linClienteImagem.AddView(ivClienteImagem);
            TextView tvCliente = new TextView(this);
            tvCliente.SetTextSize(ComplexUnitType.Sp, 27);
            tvCliente.SetTextColor(Color.White);
            tvCliente.SetPadding(Extensions.Extension.ConvertPXtoPercent(lp14.Width, 4), 0, 0, 0);
            tvCliente.SetText("NOVO CLIENTE", TextView.BufferType.Normal);
            // The tile is attached to the footer before its children are added. That is fine
            // because measuring and drawing happen later.
            linRodape.AddView(linCliente);
            linCliente.AddView(linClienteImagem);
            linCliente.AddView(tvCliente);
            #endregion

            // Must come after tvNumAndamento is created above, or the call would touch a null
            // field.
            AtualizaNumPedidos();

            
        }

        /// <summary>
        /// Back only calls Finish and never calls base.OnBackPressed.
        /// </summary>
        public override void OnBackPressed()
        {
            Finish();
        }

        /// <summary>
        /// Opens the customer search screen in credit mode. The static origin is written before
        /// StartActivity so it already holds TelaCrediario when the next screen starts.
        /// </summary>
        private void LinCrediario_Click(object sender, EventArgs e)
        {
            Intent it = new Intent(this, typeof(actLocalizaCliente));
            Pedido.activityOrigem = Pedido.ActivityOrigem.TelaCrediario;
            this.StartActivity(it);
        }

        /// <summary>
        /// A new ActLogin instance is created directly with new, not launched through an Intent.
        /// Only its SincronizarInfo method is used, with this activity and true passed as
        /// arguments.
        /// </summary>
        private void BtnSincronizar_Click(object sender, EventArgs e)
        {
            ActLogin login = new ActLogin();
            login.SincronizarInfo(this, true);
        }

        /// <summary>
        /// Clears the saved last user and password so they no longer sit in the stored config.
        /// </summary>
        private void BtnLogoff_Click(object sender, EventArgs e)
        {
            myGlobal.myConfig.ultimoUsuarioLogado = "";
            myGlobal.myConfig.ultimaSenha = "";

            #region Converte Config para XML
            // GravarXML receives the whole myGlobal.myConfig object, so the cleared fields are
            // written out along with the rest of the settings.
            Misc.Miscelania misc = new Misc.Miscelania();
            misc.GravarXML(myGlobal.myConfig);
            #endregion
            // Finish only marks this activity to close, so the login screen still starts
            // afterwards. This screen is removed instead of being left under the login screen.
            Finish();
            StartActivity(new Intent(this, typeof(ActLogin)));

        }

        /// <summary>
        /// Counts change when orders are created or removed in other screens. Refreshing here keeps
        /// the tile current each time the user comes back.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            AtualizaNumPedidos();
        }

        /// <summary>
        /// Shows the number of entries returned by Directory.GetFiles for a fixed path on external
        /// storage. Only the folder's top level is counted. ToString("00") pads to two digits, so 3
        /// shows "03" and 0 shows "00", while 125 shows "125" because the format only sets a
        /// minimum width.
        /// </summary>
        private void AtualizaNumPedidos()
        {
            try
            {
                //Valida a existência da pasta de andamento
                String strDirectoryPath = @"/sdcard/VirtualStore/Pedidos";
                // If the folder does not exist, it is created and the count is shown as "00"
                // without listing anything.
                if (System.IO.Directory.Exists(strDirectoryPath))
                {
                    int numArquivos = Directory.GetFiles(strDirectoryPath).Count();
                    tvNumAndamento.SetText(numArquivos.ToString("00"), TextView.BufferType.Normal);
                }
                else
                {
                    int numAndamento = 0;
                    System.IO.Directory.CreateDirectory(strDirectoryPath);
                    tvNumAndamento.SetText(numAndamento.ToString("00"), TextView.BufferType.Normal);
                }
            }
            catch (Exception)
            {
                // Any exception from the checks, the listing or the folder creation lands here and
                // shows this alert. The count keeps its previous text, which is empty on the first
                // call.
                ExtensionMisc.AlertMsg("Ops", "Sem permissão de armazenamento.", "OK", this);
            }
        }

        /// <summary>
        /// Opens customer registration after setting the static origin to CadastrarNovoCliente.
        /// </summary>
        private void LinCliente_Click(object sender, EventArgs e)
        {
            Intent it = new Intent(this, typeof(ActCadCliente));
            Pedido.activityOrigem = Pedido.ActivityOrigem.CadastrarNovoCliente;
            this.StartActivity(it);
        }

        /// <summary>
        /// Which screen opens depends on the configured PDV type.
        /// </summary>
        private void LinProdutos_Click(object sender, EventArgs e)
        {
            // The empty Intent is replaced in both branches, so its own value is never used.
            Intent it = new Intent();
            if (myGlobal.myGetConfig.TipoPDV == tipoPDV.CALCADOS)
            {
                // The calçados screen is opened in consult-only mode through the static origin.
                Pedido.activityOrigem = Pedido.ActivityOrigem.SomenteConsultaProduto;
                it = new Intent(this, typeof(ActListaCalcados));

                // It also receives a serialized order under the extra key "jsonItem", holding a
                // new Pedido whose cliente is an empty Pessoas object rather than null.
                var jsonItem = JsonConvert.SerializeObject(new Entidades.Complex.Pedido() { cliente = new Entidades.Pessoas() });
                it.PutExtra("jsonItem", jsonItem);
                this.StartActivity(it);
            }
            else
            {
                // This branch does not write Pedido.activityOrigem, so the product search screen
                // sees whatever origin the last handler stored.
                it = new Intent(this, typeof(Localiza.actLocalizaProduto));
                this.StartActivity(it);
            }
        }

        /// <summary>
        /// Opens ActDeliverys with no extras, and the static origin is left as it is.
        /// </summary>
        private void linPedidosEmAndamento_Click(object sender, EventArgs e)
        {
            Intent it = new Intent(this, typeof(ActDeliverys));
            this.StartActivity(it);
        }

        private void linNovoPedido_Click(object sender, EventArgs e)
        {
            // Starts a new sale by going through customer search first.
            Intent it = new Intent(this, typeof(Localiza.actLocalizaCliente));
            // Written as the normal sale first, then overwritten for the calçados PDV type, so
            // exactly one of the two values is set before the screen starts.
            Pedido.activityOrigem = Pedido.ActivityOrigem.NovaVendaPDVNormal;
            if (myGlobal.myGetConfig.TipoPDV == tipoPDV.CALCADOS)
            {
                Pedido.activityOrigem = Pedido.ActivityOrigem.NovaVendaPDVCalcados;
            }

            // A fresh order with default fields, with no cliente set here unlike the Produtos
            // path, is passed to the customer search screen under the extra key "jsonItem".
            var jsonItem = JsonConvert.SerializeObject(new Entidades.Complex.Pedido());
            it.PutExtra("jsonItem", jsonItem);
            this.StartActivity(it);
        }
    }
}
