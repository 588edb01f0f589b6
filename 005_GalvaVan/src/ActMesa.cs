using System;
using System.Collections.Generic;
using System.Linq;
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
        private string grupo;
        private bool aberto;
        private Mesas mesaSelecionada;
        private TextView tvStatusMesas;
        private LinearLayout linMesas;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ActionBar.Hide();
            SetContentView(Resource.Layout.TelaMesa);

            aberto = Intent.GetBooleanExtra("Aberto", false);
            grupo = Intent.GetStringExtra("tipoVenda").Replace(";", "");

            tvStatusMesas = FindViewById<TextView>(Resource.Id.tvStatusMesas);
            linMesas = FindViewById<LinearLayout>(Resource.Id.linMesas);
            FindViewById<Button>(Resource.Id.btnVerPedido).Click += delegate
            {
                if (mesaSelecionada != null)
                    AbrirPedido(this, mesaSelecionada, !aberto);
            };
            FindViewById<Button>(Resource.Id.btnPreConta).Click += async delegate
            {
                if (mesaSelecionada?.CodigoCab == null)
                    return;
                Entidades.Complex.Pedido pedido = await new PedidoAPI().obterPedido(this, (int)mesaSelecionada.CodigoCab, mesaSelecionada.numeroMesa);
                dadosImpressao dados = new dadosImpressao { cab = pedido.cab, produtos = pedido.det, formasPgto = pedido.formasPgto, NumeroNota = pedido.cab.NumeroCupom.ToString(), nomeVendedor = pedido.cab.nomeVendedor, nomeViaImpressao = pedido.cab.OBS };
                CupomVendaGenerico cupom = new CupomVendaGenerico(myGlobal.myGetConfig, dados, myGlobal.myGetConfig.Impressao.TipoImpressao, true);
                cupom.ImprimirCupom();
                Pedido.DocumentoImpressao = cupom.LinhasImpressao;
                StartActivity(new Intent(this, typeof(MainActivity)));
            };
        }

        protected override void OnResume()
        {
            base.OnResume();
            CarregaMesas();
        }

        /// <summary>
        /// A table with an order has its CodigoCab. With the status of the tables online the server
        /// gives it now, else the last sync gave it.
        /// </summary>
        private async void CarregaMesas()
        {
            linMesas.RemoveAllViews();
            mesaSelecionada = null;
            tvStatusMesas.Text = "";

            if (myGlobal.myConfig.StatusMesasOnline)
            {
                var mesas = await new CallWS(this, 10).Get<List<Mesas>>("mesas/consulta");
                if (mesas.GetType() != typeof(MsgError))
                    new MesasDTO().InsertList(mesas);
            }

            foreach (Mesas mesa in new MesasDTO().Todos(grupo).Where(l => (l.CodigoCab != null) == aberto))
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
        /// Opens in ActGrafica the order of a table, or of an order listed by
        /// PedidoAPI.PedidosAbertos: its order on the server, or a new one for a table without one.
        /// ActGrafica numbers a restaurant order (NumeroCupom) after its agenda's table.
        /// </summary>
        public static async void AbrirPedido(Activity contexto, Mesas mesa, bool fechado)
        {
            Entidades.Complex.Pedido pedido;
            if (mesa.CodigoCab == null)
            {
                pedido = new Entidades.Complex.Pedido();
                pedido.agenda.numeroMesa = mesa.numeroMesa;
            }
            else
            {
                pedido = await new PedidoAPI().obterPedido(contexto, (int)mesa.CodigoCab, mesa.numeroMesa);
                if (pedido == null)
                {
                    "Atenção".AlertMsg("Pedido não localizado", "OK", contexto);
                    return;
                }
            }
            pedido.comanda = mesa;

            Intent intent = new Intent(contexto, typeof(ActGrafica));
            intent.PutExtra("codigoVL", mesa.numeroMesa);
            intent.PutExtra("Fechado", fechado);
            intent.PutExtra("Mesa", mesa.numeroMesa.ToString());
            intent.PutExtra("jsonItem", JsonConvert.SerializeObject(pedido));
            contexto.StartActivity(intent);
        }
    }
}
