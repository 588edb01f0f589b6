using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using System;
using Android.Graphics;
using System.Collections.Generic;

using Entidades;
using GalvaVan.DTOAPI;
using GalvaVan.Helpers;
using GalvaVan.ModelsUI;
using Extensions;
using System.Linq;
using GalvaVan.Misc;
using GalvaVan.Localiza;



namespace GalvaVan
{
    [Activity(Label ="ActAgendamentos")]
    public class ActAgendamentos : Activity
    {
        private int LarguraTela;
        private int AlturaTela;

        bool listaAtendimentos;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Agendamentos);

            ActionBar.Hide();

            ImageButton btnSync = FindViewById<ImageButton>(Resource.Id.btnSynch);
            btnSync.SetImageResource(Resource.Drawable.ic_action_synch);
            btnSync.Click += BtnSincronizar_Click;

            ImageButton btnLogoff = FindViewById<ImageButton>(Resource.Id.btnLogoff);
            btnLogoff.SetImageResource(Resource.Drawable.logoff_);
            btnLogoff.Click += BtnLogoff_Click;

            ImageButton btnCliente = FindViewById<ImageButton>(Resource.Id.btnCliente);
            btnCliente.SetImageResource(Resource.Drawable.newCliente);
            btnCliente.Click += BtnCliente_Click;

            listaAtendimentos = Intent.GetBooleanExtra("listaAtendimentos", false);

            TextView lblUsuario = FindViewById<TextView>(Resource.Id.lblUsuario);
            lblUsuario.SetTypeface(Typeface.SansSerif, Android.Graphics.TypefaceStyle.Bold);
            lblUsuario.SetTextSize(Android.Util.ComplexUnitType.Dip, 25);
            lblUsuario.Gravity = Android.Views.GravityFlags.CenterVertical;
            lblUsuario.SetTextColor(Android.Graphics.Color.Black);
            // Reads the static Pedido.usuarioLogado, so a user must be logged in before this
            // screen opens; a null user would throw here.
            lblUsuario.SetText(Pedido.usuarioLogado.Nome, TextView.BufferType.Normal);

            LarguraTela = Resources.DisplayMetrics.WidthPixels;
            AlturaTela = Resources.DisplayMetrics.HeightPixels;

        }

        private void BtnCliente_Click(object sender, EventArgs e)
        {
            Intent it = new Intent(this, typeof(GalvaVan.Localiza.actLocalizaCliente));
            // The flow is recorded in the static Pedido.activityOrigem, which ActCadCliente reads
            // to choose its next screen.
            Pedido.activityOrigem = Pedido.ActivityOrigem.NovoDelivery;

            Entidades.Complex.Pedido pedido = new Entidades.Complex.Pedido();

            // The new order is tagged as delivery in both the table group and the order note, then
            // travels as JSON under "jsonItem", the key ActCadCliente also reads.
            pedido.comanda = new Mesas() { Grupo = "DELIVERY" };
            pedido.cab = new VendasCab() { OBS = "DELIVERY" };

            string jsonItem = Newtonsoft.Json.JsonConvert.SerializeObject(pedido);
            it.PutExtra("jsonItem", jsonItem);
            StartActivity(it);
        }

        /// <summary>
        /// Reloading here keeps the list current whenever the user comes back from another screen.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            CarregaAtendimentos();
        }

        List<VendasLocacao> vendaLocacaoAt = new List<VendasLocacao>();
        List<Mesas> mesasAt = new List<Mesas>();

        private async void CarregaAtendimentos()
        {
            TableLayout tblAgendamentos = FindViewById<TableLayout>(Resource.Id.tblAgendamentos);
            // Clearing first keeps repeated loads from stacking rows; if the call fails, the table
            // stays empty.
            tblAgendamentos.RemoveAllViews();


            //getAgenda
            var result = await new CallWS(this).Get<List<VendasLocacao>>("agenda/todos");

            // The call yields either the list or a MsgError, so the runtime type decides; on error
            // nothing is drawn and vendaLocacaoAt keeps its previous contents.
            if(result.GetType() == typeof(MsgError))
            {
                ExtensionMisc.AlertMsg("ERROR", "Não foi possível conectar.", "OK", this);
                return;
            }
            this.vendaLocacaoAt.Clear();
            this.vendaLocacaoAt = (List<VendasLocacao>)result;


            List<Agenda> lista = new List<Agenda>();
            
            // Sorting by Agora fixes the display order, and the row-tap handler depends on
            // vendaLocacaoAt keeping exactly this order.
            this.vendaLocacaoAt = this.vendaLocacaoAt.ToList().OrderBy(l => l.Agora).ToList();

            for (int i = 0; i < this.vendaLocacaoAt.Count; i++)
            {
                // The start time is shown in 24-hour form, e.g. 2:05 pm as "14:05".
                lista.Add(new Agenda()
                {
                    Horario = this.vendaLocacaoAt[i].DataInicio.ToString("HH:mm"),
                    Status = this.vendaLocacaoAt[i].StatusLocacao.ToString(),
                    Cliente = this.vendaLocacaoAt[i].nomeCliente,
                    Profissional = this.vendaLocacaoAt[i].nomeVendedor,
                    NumeroMesa = this.vendaLocacaoAt[i].numeroMesa,

                });
            }

            myListView<Agenda> mLinhas = new myListView<Agenda>(
                lista, this, 90, 12, false, false, myListView<Agenda>.LinesColor.Blue)
                .carregaList(tblAgendamentos, new int[] { 300, 250, 300, 300, 0, 0 });
            mLinhas.ItemSelected += LstAgendamentos_ItemSelected;

        }

        private void BtnLogoff_Click(object sender, EventArgs e)
        {
            //Zerar config
            myGlobal.myConfig.ultimoUsuarioLogado = "";
            myGlobal.myConfig.ultimaSenha = "";

            // Both stored credentials are blanked and the config is written back to XML before the
            // login screen opens; Finish drops this screen so Back does not return to it.
            new Miscelania().GravarXML<config>(myGlobal.myConfig);
            StartActivity(new Intent(this, typeof(ActLogin)));
            this.Finish();
        }

        private void BtnSincronizar_Click(object sender, EventArgs e)
        {
            CarregaAtendimentos();
        }

        private async void LstAgendamentos_ItemSelected(object sender, ItemSelecionado e)
        {
            // Header taps are ignored; for data rows the index goes straight into vendaLocacaoAt.
            if (e.IsColumnHeader) return;
            int numeroMesa = vendaLocacaoAt[e.RowIndex].numeroMesa;
            Intent it = new Intent(this, typeof(ActGrafica));

            // The order is fetched by table number and passed to ActGrafica serialized under
            // "jsonItem".
            var pedido = await new PedidoAPI().obterPedido(this, 0, numeroMesa);

            string jsonItem = Newtonsoft.Json.JsonConvert.SerializeObject(pedido);
            it.PutExtra("jsonItem", jsonItem);
            StartActivity(it);
        }

        private void BtnHome_Click(object sender, EventArgs e)
        {
            Finish();
        }




    }
}
