using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using DTO;
using GalvaVan.DTOAPI;
using GalvaVan.ModelsUI;
using Newtonsoft.Json;

namespace GalvaVan
{
    /// <summary>
    /// The orders in progress (VendasCab with CodigoOperacao 5); a pick reopens the order in the
    /// PDV sale. The restaurant (tipoVenda "DELIVERY;", "VerPedido") lists its open orders of that
    /// type, which live on the server, and a pick shows the order in ActGrafica.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class ActDeliverys : Activity
    {
        myListView<Pedido01> gridPedidos;
        bool VerPedido;
        string tipoVenda;
        List<Entidades.Mesas> abertos;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TelaDeliverys);
            ActionBar.Hide();
            VerPedido = Intent.GetBooleanExtra("VerPedido", false);
            tipoVenda = Intent.GetStringExtra("tipoVenda");
        }

        /// <summary>
        /// The list is read again on every resume, so an order finished in the sale leaves it.
        /// </summary>
        protected override async void OnResume()
        {
            base.OnResume();
            abertos = tipoVenda == null ? new VendasCabDTO().CarregaPedidos() : await new PedidoAPI().PedidosAbertos(this, tipoVenda.Replace(";", ""));
            var pedidos = abertos
                .Select(l => new Pedido01
                {
                    Numero = l.CodigoCab ?? 0,
                    Cliente = l.pessoa.Nome,
                    Data = l.Agora ?? DateTime.MinValue
                }).ToList();
            gridPedidos = new myListView<Pedido01>(pedidos, this, 77, 12)
                .carregaList(FindViewById<TableLayout>(Resource.Id.tblPedidos), new int[] { 15, 55, 30 });
            gridPedidos.ItemSelected += GridPedidos_ItemSelected;
        }

        public override void OnBackPressed()
        {
            Finish();
        }

        private void GridPedidos_ItemSelected(object sender, ItemSelecionado e)
        {
            if (e.IsColumnHeader) return;
            if (VerPedido)
            {
                ActMesa.AbrirPedido(this, abertos.First(l => l.CodigoCab == gridPedidos.SelectedItem.Numero), false);
                return;
            }
            Intent it = new Intent(this, typeof(ActVendas));
            it.PutExtra("jsonItem", JsonConvert.SerializeObject(new PedidoDTO().obterPedido(gridPedidos.SelectedItem.Numero)));
            StartActivity(it);
        }
    }
}
