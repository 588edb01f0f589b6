/*
 * Shows one customer's credit titles as a tappable list, either the titles with any payment or the
 * titles still open, depending on the MostrarPag extra. OnCreate reads the customer from the
 * pessoaJson extra, builds a header with the name, loads titles through CrediarioDTO and hands
 * them to myListView. Choosing a row opens ActPagamento for that single title and closes this
 * screen.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using ModelView;
using System;
using System.Collections.Generic;
using System.Linq;
using GalvaVan.Misc;
using Uri = Android.Net.Uri;
using GalvaVan.Helpers;
using DTO;
using Extensions;
using Entidades;
using Newtonsoft.Json;

namespace GalvaVan
{
    [Activity(Label = "ActListarTitulos")]
    public class ActListarTitulos : Activity
    {
        /// <summary>
        /// Screen size in pixels, read once in OnCreate and used to size the header.
        /// </summary>
        private int LarguraTela { get; set; }
        private int AlturaTela { get; set; }
        private int CodigoCab { get; set; }
        public bool MostrarPag { get; set; }
        public Pessoas pessoaAtual { get; set; }
        public myListView<ModelView.Contas01VM> lstContas { get; set; }
        List<ModelView.Contas01VM> contas = new List<ModelView.Contas01VM>();
        List<ModelView.Contas01VM> contas01 = new List<ModelView.Contas01VM>();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_listarTitulos);
            ActionBar.Hide();
            // A missing extra becomes an empty string, so the Length test below decides whether to
            // deserialize.
            string pessoaJson = Intent.GetStringExtra("pessoaJson") ?? "";
            if (pessoaJson.Length > 0)
            {
                pessoaAtual = JsonConvert.DeserializeObject<Pessoas>(pessoaJson);
            }

            MostrarPag = Intent.GetBooleanExtra("MostrarPag", false);
            LarguraTela = Resources.DisplayMetrics.WidthPixels;
            AlturaTela = Resources.DisplayMetrics.HeightPixels;
            ImageButton btnVoltar = FindViewById<ImageButton>(Resource.Id.btnVoltarP);
            btnVoltar.SetBackgroundResource(Resource.Drawable.sair);
            btnVoltar.Click += BtnVoltar_Click;

            // The header is 94 wide and 8 high through ConvertPXtoPercent, with 3 on each side, so
            // the width and side margins add up to 100.
            LinearLayout.LayoutParams parameters = new LinearLayout.LayoutParams(Extension.ConvertPXtoPercent(LarguraTela, 94), Extension.ConvertPXtoPercent(AlturaTela, 8));
            parameters.SetMargins(Extension.ConvertPXtoPercent(LarguraTela, 3), Extension.ConvertPXtoPercent(AlturaTela, 0), Extension.ConvertPXtoPercent(LarguraTela, 3), Extension.ConvertPXtoPercent(AlturaTela, 2));
            LinearLayout linCabecalho = this.FindViewById<LinearLayout>(Resource.Id.linCima);
            linCabecalho.LayoutParameters = parameters;
            linCabecalho.Orientation = Orientation.Horizontal;
            linCabecalho.SetGravity(GravityFlags.Center);

            TextView tvLinTitulo = new TextView(this);
            tvLinTitulo.SetText(pessoaAtual.Nome, TextView.BufferType.Normal);
            tvLinTitulo.SetTextSize(Android.Util.ComplexUnitType.Sp, 19);
            tvLinTitulo.SetTextColor(Color.Black);
            tvLinTitulo.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            TextView tvTituloPage = FindViewById<TextView>(Resource.Id.txtTitulo);
            linCabecalho.AddView(tvLinTitulo);

            TableLayout llContas = FindViewById<TableLayout>(Resource.Id.llContas);
            // The table and the list are emptied before filling, so the view holds only the rows
            // of this load.
            llContas.RemoveAllViews();
            contas01.Clear();
            // A title with TotalTitulo 100 and TotalPago 40 passes both filters: it is shown as
            // paid (TotalPago above 0) and as open (TotalPago below TotalTitulo). A title with
            // nothing paid and TotalTitulo above 0 appears only in the open list, and a fully paid
            // one only in the paid list.
            if (MostrarPag)
            {
                contas = new CrediarioDTO().carregaTitulos(pessoaAtual.Codigo, 0).Where(l => l.TotalPago > 0).ToList();
                tvTituloPage.Text = "Titulos pagos";
            }
            else
            {
                contas = new CrediarioDTO().carregaTitulos(pessoaAtual.Codigo, 0).Where(l => l.TotalPago < l.TotalTitulo).ToList();
            }
            // With no matching titles no list is built and lstContas stays null, so no selection
            // handler is attached.
            if (contas.Count > 0)
            {
                lstContas = new myListView<ModelView.Contas01VM>(contas, this, 90, 12, false, false, myListView<ModelView.Contas01VM>.LinesColor.Blue).carregaList(llContas, new int[] { 0, 0, 0, 30, 0, 30, 30, 30 });
                lstContas.ItemSelected += LstContas_ItemSelected;
            }
        }
        public override void OnBackPressed()
        {
            Finish();
        }

        private void LstContas_ItemSelected(object sender, ItemSelecionado e)
        {
            // Header taps carry no title and are ignored.
            if (e.IsColumnHeader) return;
            Intent it = new Intent(this, typeof(ActPagamento));
            it.PutExtra("CodigoContaVM", lstContas.SelectedItem.Codigo);
            // ListarTitulos true makes ActPagamento work on the single title whose code is in
            // CodigoContaVM, rather than spreading the amount over all open titles.
            it.PutExtra("ListarTitulos", true);
            it.PutExtra("pessoaJson", JsonConvert.SerializeObject(pessoaAtual));
            StartActivity(it);
            // This screen finishes after starting the payment, so going back from ActPagamento
            // skips this list.
            Finish();
        }

        private void BtnVoltar_Click(object sender, EventArgs e)
        {
            Finish();
        }
    }
}
