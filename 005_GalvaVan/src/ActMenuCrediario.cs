/*
 * Menu for one customer's credit account, reached with the customer serialized in the pessoaJson
 * extra. OnCreate resizes three layout containers from the screen size and fills each with a
 * colored block and a white label, wiring one click handler per container. The handlers pass the
 * same customer JSON on: one opens ActPagamento to pay across open titles, one opens
 * ActListarTitulos for open titles, and one opens it with MostrarPag true for titles with
 * payments. Unlike the list, this menu does not finish when it starts another screen.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;

namespace GalvaVan
{
    [Activity(Label = "ActMenuCrediario")]
    public class ActMenuCrediario : Activity
    {
        /// <summary>
        /// Pixel size of the display, read in OnCreate and used for every size and margin below.
        /// </summary>
        private int LarguraTela;
        private int AlturaTela;
        public Entidades.Pessoas pessoaAtual { get; set; }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_menucrediario);
            ActionBar.Hide();
            // The header below reads pessoaAtual.Nome, so this screen needs the extra to be
            // present.
            string pessoaJson = Intent.GetStringExtra("pessoaJson") ?? "";
            if (pessoaJson.Length > 0)
            {
                pessoaAtual = JsonConvert.DeserializeObject<Entidades.Pessoas>(pessoaJson);
            }
            LarguraTela = Resources.DisplayMetrics.WidthPixels;
            AlturaTela = Resources.DisplayMetrics.HeightPixels;

            ImageButton btnVoltar = FindViewById<ImageButton>(Resource.Id.btnVoltarP);
            btnVoltar.SetBackgroundResource(Resource.Drawable.sair);
            btnVoltar.Click += BtnVoltar_Click;

            // Same header sizing as the title list: 94 wide and 8 high through ConvertPXtoPercent,
            // with 3 on each side; here the bottom margin is 0.
            LinearLayout.LayoutParams parameters = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 94), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 8));
            parameters.SetMargins(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 3), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 0), Extensions.Extension.ConvertPXtoPercent(LarguraTela, 3), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 0));//left, top, right,bottom
            LinearLayout linCabecalho = this.FindViewById<LinearLayout>(Resource.Id.linCima);
            linCabecalho.LayoutParameters = parameters;
            linCabecalho.Orientation = Orientation.Horizontal;
            linCabecalho.SetGravity(GravityFlags.Center);

            TextView tvLinTitulo = new TextView(this);
            tvLinTitulo.SetText(pessoaAtual.Nome, TextView.BufferType.Normal);
            tvLinTitulo.SetTextSize(Android.Util.ComplexUnitType.Sp, 19);
            tvLinTitulo.SetTextColor(Color.Black);
            tvLinTitulo.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            linCabecalho.AddView(tvLinTitulo);

            // Each button row is 17 high; this first one gets a top margin of 2 and the later two
            // a top margin of 4, each with a bottom margin of 3.
            LinearLayout.LayoutParams parameters2 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 94), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
            parameters2.SetMargins(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 3), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 2), Extensions.Extension.ConvertPXtoPercent(LarguraTela, 3), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 3));
            LinearLayout linPagarVarios = this.FindViewById<LinearLayout>(Resource.Id.lnrPagarVarios);
            linPagarVarios.LayoutParameters = parameters2;
            linPagarVarios.Orientation = Orientation.Horizontal;
            // The click is attached to the outer container from the layout; the block created
            // inside it has no handler of its own.
            linPagarVarios.Click += LinPagarVarios_Click;

            // The inner block is built in code at 100 wide and the same 17 high as its container,
            // with its content centered and padded on the left.
            LinearLayout.LayoutParams parameters3 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 100), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
            LinearLayout myVendaButton = new LinearLayout(this);
            myVendaButton.LayoutParameters = parameters3;
            myVendaButton.Orientation = Orientation.Vertical;
            myVendaButton.SetGravity(GravityFlags.Center);
            // Left padding is taken from parameters3.Width passed through ConvertPXtoPercent with
            // 5.
            myVendaButton.SetPadding(Extensions.Extension.ConvertPXtoPercent(parameters3.Width, 5), 0, 0, 0);
            myVendaButton.SetBackgroundColor(Color.Orange);
            TextView tvLinPagarVarios = new TextView(this);
            tvLinPagarVarios.SetTextSize(Android.Util.ComplexUnitType.Sp, 27);
            tvLinPagarVarios.SetTextColor(Color.White);
            tvLinPagarVarios.SetText("PAGAR VÁRIOS", TextView.BufferType.Normal);
            myVendaButton.AddView(tvLinPagarVarios);
            linPagarVarios.AddView(myVendaButton);

            LinearLayout.LayoutParams parameters4 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 94), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
            parameters4.SetMargins(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 3), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 4), Extensions.Extension.ConvertPXtoPercent(LarguraTela, 3), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 3));
            LinearLayout linPagarParcelas = this.FindViewById<LinearLayout>(Resource.Id.lnrPagarParcelas);
            linPagarParcelas.LayoutParameters = parameters4;
            linPagarParcelas.Orientation = Orientation.Horizontal;
            linPagarParcelas.Click += LinPagarParcelas_Click;

            LinearLayout.LayoutParams parameters5 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 100), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
            LinearLayout myVendaButton2 = new LinearLayout(this);
            myVendaButton2.LayoutParameters = parameters5;
            myVendaButton2.Orientation = Orientation.Vertical;
            myVendaButton2.SetGravity(GravityFlags.Center);
            // The padding reuses parameters3.Width; parameters3, parameters5 and parameters7 are
            // built from the same values, so all three blocks get the same padding.
            myVendaButton2.SetPadding(Extensions.Extension.ConvertPXtoPercent(parameters3.Width, 5), 0, 0, 0);
            // Block colors tell the three actions apart: orange for paying several, this green for
            // paying installments, and blue for showing payments.
            myVendaButton2.SetBackgroundColor(Color.Rgb(34, 139, 34));
            TextView tvLinPagarParcelas = new TextView(this);
            tvLinPagarParcelas.SetTextSize(Android.Util.ComplexUnitType.Sp, 27);
            tvLinPagarParcelas.SetTextColor(Color.White);
            tvLinPagarParcelas.SetText("PAGAR PARCELAS", TextView.BufferType.Normal);
            myVendaButton2.AddView(tvLinPagarParcelas);
            linPagarParcelas.AddView(myVendaButton2);

            LinearLayout.LayoutParams parameters6 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 94), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
            parameters6.SetMargins(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 3), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 4), Extensions.Extension.ConvertPXtoPercent(LarguraTela, 3), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 3));
            LinearLayout linMostrarPag = this.FindViewById<LinearLayout>(Resource.Id.lnrMostrarPag);
            linMostrarPag.LayoutParameters = parameters6;
            linMostrarPag.Orientation = Orientation.Horizontal;
            linMostrarPag.Click += LinMostrarPag_Click;

            LinearLayout.LayoutParams parameters7 = new LinearLayout.LayoutParams(Extensions.Extension.ConvertPXtoPercent(LarguraTela, 100), Extensions.Extension.ConvertPXtoPercent(AlturaTela, 17));
            LinearLayout myVendaButton3 = new LinearLayout(this);
            myVendaButton3.LayoutParameters = parameters7;
            myVendaButton3.Orientation = Orientation.Vertical;
            myVendaButton3.SetGravity(GravityFlags.Center);
            myVendaButton3.SetPadding(Extensions.Extension.ConvertPXtoPercent(parameters3.Width, 5), 0, 0, 0);
            myVendaButton3.SetBackgroundColor(Color.Blue);
            TextView tvLinMostrarPag = new TextView(this);
            tvLinMostrarPag.SetTextSize(Android.Util.ComplexUnitType.Sp, 27);
            tvLinMostrarPag.SetTextColor(Color.White);
            tvLinMostrarPag.SetText("MOSTRAR PAGAMENTOS", TextView.BufferType.Normal);
            myVendaButton3.AddView(tvLinMostrarPag);
            linMostrarPag.AddView(myVendaButton3);
        }

        private void LinMostrarPag_Click(object sender, EventArgs e)
        {
            // MostrarPag true makes the list show the titles with any amount paid.
            Intent it = new Intent(this, typeof(ActListarTitulos));
            it.PutExtra("pessoaJson", JsonConvert.SerializeObject(pessoaAtual));
            it.PutExtra("MostrarPag", true);// false p listar
            StartActivity(it);
        }

        private void LinPagarParcelas_Click(object sender, EventArgs e)
        {
            // Without MostrarPag the list reads its default false and shows titles still open; a
            // title picked there reaches ActPagamento with ListarTitulos set.
            Intent it = new Intent(this, typeof(ActListarTitulos));
            it.PutExtra("pessoaJson", JsonConvert.SerializeObject(pessoaAtual));
            StartActivity(it);
        }

        private void BtnVoltar_Click(object sender, EventArgs e)
        {
            Finish();
        }

        private void LinPagarVarios_Click(object sender, EventArgs e)
        {
            // No ListarTitulos or CodigoContaVM extra is sent, so ActPagamento reads false and 0
            // and takes its pay-several path over all open titles.
            Intent it = new Intent(this, typeof(ActPagamento));
            it.PutExtra("pessoaJson", JsonConvert.SerializeObject(pessoaAtual));
            StartActivity(it);
        }
    }
}
