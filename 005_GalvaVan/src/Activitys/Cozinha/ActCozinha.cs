/*
 * Shows the kitchen orders for one status. Each open order is fetched in full, and only those
 * whose header CodigoStatus equals the status received are drawn: one header row, then one row per
 * item with its raw materials in a nested list. The list is rebuilt on every OnResume and after
 * each PRONTO tap, which sets the order's status to 0 and resends its header through
 * PedidoRequest.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Entidades;
using GalvaVan.DTOAPI;
using GalvaVan.Misc;
using GalvaVan.myAdapters;
using GalvaVan.Request;

namespace GalvaVan.Activitys.Cozinha
{
    /// <summary>
    /// The kitchen: the open orders whose CodigoStatus is the one received (1 to prepare, 0 ready),
    /// each with its items, their raw materials and notes. PRONTO marks an order ready. The restaurant home finished itself before starting this screen, so closing
    /// starts it again.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class ActCozinha : Activity
    {
        /// <summary>
        /// The status this screen lists; it also sets the row label and whether PRONTO is offered.
        /// </summary>
        private int codigoStatus;
        private TableLayout tblPedidosCozinha;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ActionBar.Hide();
            SetContentView(Resource.Layout.TelaCozinha);

            // Defaults to 1 when the caller passes no status.
            codigoStatus = Intent.GetIntExtra("CodigoStatus", 1);
            tblPedidosCozinha = FindViewById<TableLayout>(Resource.Id.tblPedidosCozinha);
            // The close button goes through OnBackPressed, so both ways out reopen the restaurant
            // home.
            FindViewById<Button>(Resource.Id.btnCloseCozinha).Click += delegate { OnBackPressed(); };
        }

        public override void OnBackPressed()
        {
            StartActivity(new Intent(this, typeof(ActInicioRestaurante)));
            Finish();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Reloading on every resume keeps the list current after returning from another
            // screen.
            CarregaPedidos();
        }

        private async void CarregaPedidos()
        {
            // Cleared first because the loop below only appends rows.
            tblPedidosCozinha.RemoveAllViews();

            foreach (Mesas mesa in await new PedidoAPI().PedidosAbertos(this, ""))
            {
                // Each open order is fetched one at a time with its items; a null result or a
                // different status skips it.
                var pedido = await new PedidoAPI().obterPedido(this, (int)mesa.CodigoCab, mesa.numeroMesa, true, false);
                if (pedido == null || pedido.cab.CodigoStatus != codigoStatus) continue;

                View linha = LayoutInflater.Inflate(Resource.Layout.ItemCozinha, null);
                // The label is the group plus the table number when that number is positive: group
                // X with table 5 shows "X 5", while table 0 shows "X" alone.
                linha.FindViewById<TextView>(Resource.Id.tvTipoPed).Text = mesa.Grupo + (mesa.numeroMesa > 0 ? " " + mesa.numeroMesa : "");
                linha.FindViewById<TextView>(Resource.Id.tvNumPed).Text = mesa.CodigoCab.ToString();
                linha.FindViewById<TextView>(Resource.Id.tvTempoPed).Text = pedido.cab.Agora?.ToString("HH:mm");
                linha.FindViewById<TextView>(Resource.Id.tvStatusPed).Text = codigoStatus == 1 ? "PREPARAR" : "PRONTO";
                Button btnPronto = linha.FindViewById<Button>(Resource.Id.btnCozinhaPreparoPronto);
                if (codigoStatus != 1)
                    btnPronto.Visibility = ViewStates.Gone;
                // Marks the order ready (status 0) and resends its header; a send failure is
                // shown, but the list is reloaded either way.
                btnPronto.Click += async delegate
                {
                    pedido.cab.CodigoStatus = 0;
                    try
                    {
                        await new PedidoRequest().enviaCab(pedido.cab, this);
                    }
                    catch (Exception ex)
                    {
                        "Atenção".AlertMsg(ex.Message, "OK", this);
                    }
                    CarregaPedidos();
                };
                tblPedidosCozinha.AddView(linha);

                foreach (VendasDet item in pedido.det)
                {
                    View linhaItem = LayoutInflater.Inflate(Resource.Layout.itemCozinhaCab, null);
                    linhaItem.FindViewById<TextView>(Resource.Id.tvQtdeItemCab).Text = item.QtdCom.ToString("0.###");
                    linhaItem.FindViewById<TextView>(Resource.Id.tvNomeProdutoItemCab).Text = item.nomeProduto;
                    linhaItem.FindViewById<TextView>(Resource.Id.TvObsProdutoItemCab).Text = item.OBS;
                    // Each item's raw materials fill a two-column list with name and note.
                    linhaItem.FindViewById<ListView>(Resource.Id.lstItensCozinha).Adapter =
                        new AdapterCol02(this, item.MateriaPrima.Select(l => new Col02 { myCol01 = l.nomeProduto, myCol02 = l.OBS }).ToList());
                    tblPedidosCozinha.AddView(linhaItem);
                }
            }
        }
    }
}
