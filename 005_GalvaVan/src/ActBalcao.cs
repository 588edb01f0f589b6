using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Entidades;
using GalvaVan.DTOAPI;
using GalvaVan.ModelsUI;
using Newtonsoft.Json;

namespace GalvaVan
{
    /// <summary>
    /// The counter. A new counter order (jsonItem) goes to ActGrafica; with VerPedidos the open
    /// counter orders are listed and a pick opens one.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class ActBalcao : Activity
    {
        myListView<Pedido01> gridPedidos;
        List<Mesas> pedidos;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ActionBar.Hide();
            SetContentView(Resource.Layout.TelaBalcao);

            string jsonItem = Intent.GetStringExtra("jsonItem");
            if (jsonItem != null)
            {
                // The header is marked BALCAO, as the home marks a delivery's, so that the counter
                // list finds the order on the server.
                var pedido = JsonConvert.DeserializeObject<Entidades.Complex.Pedido>(jsonItem);
                pedido.cab.OBS = "BALCAO";
                Intent intent = new Intent(this, typeof(ActGrafica));
                intent.PutExtra("jsonItem", JsonConvert.SerializeObject(pedido));
                StartActivity(intent);
                Finish();
            }
        }

        protected override async void OnResume()
        {
            base.OnResume();
            if (!Intent.GetBooleanExtra("VerPedidos", false)) return;

            pedidos = await new PedidoAPI().PedidosAbertos(this, "BALCAO");
            var linhas = pedidos.Select(l => new Pedido01
            {
                Numero = l.CodigoCab ?? 0,
                Cliente = l.pessoa.Nome,
                Data = l.Agora ?? DateTime.MinValue
            }).ToList();
            gridPedidos = new myListView<Pedido01>(linhas, this, 77, 12)
                .carregaList(FindViewById<TableLayout>(Resource.Id.tblPedidos), new int[] { 15, 55, 30 });
            gridPedidos.ItemSelected += (s, e) =>
            {
                if (e.IsColumnHeader) return;
                ActMesa.AbrirPedido(this, pedidos.First(l => l.CodigoCab == gridPedidos.SelectedItem.Numero), false);
            };
        }
    }
}
