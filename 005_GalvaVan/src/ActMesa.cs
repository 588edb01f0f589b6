using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using DTO;
using Entidades;
using GalvaVan.DTOAPI;
using GalvaVan.Misc;
using Newtonsoft.Json;

namespace GalvaVan
{
    /// <summary>
    /// The tables of the group in tipoVenda ("MESA;"): the open ones (Aberto, with an order) or
    /// the closed ones. A tap picks a table; VER PEDIDO opens its order in ActGrafica, or a new
    /// order for it when it has none. PRÉ-CONTA prints the pre-bill of the picked table.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class ActMesa : Activity
    {
        protected string grupo;
        protected bool aberto;
        protected Entidades.Complex.Pedido pedidoNovo;
        protected Mesas mesaSelecionada;
        private TextView tvStatusMesas;
        private LinearLayout linMesas;

        protected virtual int Layout { get { return Resource.Layout.TelaMesa; } }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ActionBar.Hide();
            SetContentView(Layout);
            CapturarValoresIntent();

            tvStatusMesas = FindViewById<TextView>(Resource.Id.tvStatusMesas);
            linMesas = FindViewById<LinearLayout>(Resource.Id.linMesas);
            FindViewById<Button>(Resource.Id.btnVerPedido).Click += BtnVerPedido_Click;
        }

        protected virtual void CapturarValoresIntent()
        {
            aberto = Intent.GetBooleanExtra("Aberto", false);
            grupo = Intent.GetStringExtra("tipoVenda").Replace(";", "");
        }

        protected override void OnResume()
        {
            base.OnResume();
            CarregaMesas();
        }

        private async void CarregaMesas()
        {
            linMesas.RemoveAllViews();
            mesaSelecionada = null;
            tvStatusMesas.Text = "";

            foreach (Mesas mesa in (await Todas(this, grupo)).Where(l => (l.CodigoCab != null) == aberto))
            {
                Button btnMesa = new Button(this);
                btnMesa.Text = mesa.Grupo + " " + mesa.numeroMesa;
                btnMesa.Click += delegate
                {
                    mesaSelecionada = mesa;
                    tvStatusMesas.Text = btnMesa.Text + (aberto ? " ABERTA" : " FECHADA");
                };
                linMesas.AddView(btnMesa);
            }
        }

        /// <summary>
        /// The tables of the group ("" for every group). A table with an order has its CodigoCab.
        /// With the status of the tables online the server gives it now, else the last sync gave it.
        /// </summary>
        public static async Task<List<Mesas>> Todas(Context contexto, string grupo)
        {
            if (myGlobal.myConfig.StatusMesasOnline)
            {
                var mesas = await new CallWS(contexto, 10).Get<List<Mesas>>("mesas/consulta");
                if (mesas.GetType() != typeof(MsgError))
                    new MesasDTO().InsertList(mesas);
            }
            return new MesasDTO().Todos(grupo);
        }

        private async void BtnVerPedido_Click(object sender, EventArgs e)
        {
            if (mesaSelecionada == null) return;
            Mesas mesa = mesaSelecionada;

            Entidades.Complex.Pedido pedido;
            if (mesa.CodigoCab == null)
            {
                pedido = pedidoNovo ?? new Entidades.Complex.Pedido();
                pedido.comanda = mesa;
            }
            else
            {
                pedido = await new PedidoAPI().obterPedido(this, (int)mesa.CodigoCab, mesa.numeroMesa);
                if (pedido == null)
                {
                    "Atenção".AlertMsg("Pedido não localizado", "OK", this);
                    return;
                }
            }

            Intent intent = new Intent(this, typeof(ActGrafica));
            intent.PutExtra("codigoVL", mesa.numeroMesa);
            intent.PutExtra("Fechado", !aberto);
            intent.PutExtra("Mesa", mesa.numeroMesa.ToString());
            intent.PutExtra("jsonItem", JsonConvert.SerializeObject(pedido));
            StartActivity(intent);
        }
    }
}
