/*
 * Serves as the restaurant home screen, wiring image buttons to handlers that each start another
 * activity and pass the mode through intent extras. Several handlers first call LimparVariaveis to
 * clear the shared Pedido.DocumentoImpressao. The new-order handlers build an empty
 * Entidades.Complex.Pedido, serialize it with Json.NET and hand it over as the jsonItem extra. The
 * kitchen and logoff handlers finish this activity after starting the next one, while the others
 * leave it on the back stack.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Extensions;
using Newtonsoft.Json;
using GalvaVan.Misc;

namespace GalvaVan
{
	/// <summary>
	/// SingleTask reuses an existing instance of this activity instead of stacking a new one, and
	/// the screen stays in portrait.
	/// </summary>
	[Activity(ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTask)]
	public class ActInicioRestaurante : Activity
	{
        protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.layoutIniciarRestaurante);
            ActionBar.Hide();

            // The layout must contain every one of these ids, because a missing view comes back
            // null and the Click subscription below would then throw.
            ImageButton BTMesaAberto = FindViewById<ImageButton>(Resource.Id.imagemMesa);
            ImageButton butTCozinha = FindViewById<ImageButton>(Resource.Id.imgCozinha);
            ImageButton ButTDelivery = FindViewById<ImageButton>(Resource.Id.imgDelivery);
            ImageButton ButTBalcao = FindViewById<ImageButton>(Resource.Id.imgBalcao);
            ImageButton BTMesaFechada = FindViewById<ImageButton>(Resource.Id.imgMesaFechada);
            ImageButton ButTPesDelivery = FindViewById<ImageButton>(Resource.Id.imgPesquisarCliente);
            ImageButton bCozinha = FindViewById<ImageButton>(Resource.Id.imgPedidosCozinha);
            ImageButton bCozinhaPro = FindViewById<ImageButton>(Resource.Id.imagePedidosProntos);


            // Handlers are bound by view id, not by variable name; for example, imgCozinha opens
            // the closed-table list through ButtonMesaF_Click, and imgMesaFechada starts an empty
            // counter order through ButtonBalcaoF_Click.
            BTMesaAberto.Click += ButtonMesa_Click;
            butTCozinha.Click += ButtonMesaF_Click;
            ButTDelivery.Click += ButtonDelivery_Click;
            ButTBalcao.Click += ButtonBalcao_Click;
            BTMesaFechada.Click += ButtonBalcaoF_Click;
            ButTPesDelivery.Click += ButtonPesCliente_Click;
            bCozinha.Click += ButtonCozinha_Click;
            bCozinhaPro.Click += BtnCozinhaPronto_Click;


            ImageButton bLogoff = FindViewById<ImageButton>(Resource.Id.bLogoff);
            bLogoff.SetImageResource(Resource.Drawable.icon_logoff);
            bLogoff.Click += BtnLogoff_Click;

            ImageButton bSincronizar = FindViewById<ImageButton>(Resource.Id.imageView5);
            bSincronizar.SetImageResource(Resource.Drawable.ReciclarBig);
            bSincronizar.Click += BtnSincronizar_Click;

            TextView tvNomeTitulo = FindViewById<TextView>(Resource.Id.tvNomeTitulo);
            // Pedido.usuarioLogado must already be set, for example by the login flow, before this
            // activity is created.
            tvNomeTitulo.Text = Pedido.usuarioLogado.Nome;
            tvNomeTitulo.SetTypeface(Typeface.SansSerif, TypefaceStyle.Bold);
            tvNomeTitulo.SetTextSize(ComplexUnitType.Sp, 25);
            tvNomeTitulo.SetTextColor( Color.LightGray);


            AlertDialog.Builder alerta = new AlertDialog.Builder(this);
            AlertDialog alertDialog = alerta.Create();


        }

        /// <summary>
        /// Opens ActCozinha with CodigoStatus 0, while ButtonCozinha_Click opens the same screen
        /// with 1, so the receiver tells the two lists apart by this value alone.
        /// </summary>
        private void BtnCozinhaPronto_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(GalvaVan.Activitys.Cozinha.ActCozinha));
            intent.PutExtra("CodigoStatus", 0);
            StartActivity(intent);
            Finish();
        }

        private void BtnSincronizar_Click(object sender, EventArgs e)
        {
            // Passes this activity and the flag true to the login activity's sync routine through
            // a fresh ActLogin instance.
            new ActLogin().SincronizarInfo(this,true);
        }

        private void BtnLogoff_Click(object sender, EventArgs e)
        {
            // The blanked user and password are written to the XML config before ActLogin starts,
            // so the cleared values are already stored when the login screen opens.
            myGlobal.myConfig.ultimoUsuarioLogado = ""; 
            myGlobal.myConfig.ultimaSenha = "";
            new GalvaVan.Misc.Miscelania().GravarXML<config>(myGlobal.myConfig);
            StartActivity(new Intent(this, typeof(ActLogin)));
            Finish();
        }

        protected override void OnResume()
        {
            base.OnResume();
        }
        /// <summary>
        /// Resets the shared print document so the next flow starts without one left over from an
        /// earlier order.
        /// </summary>
        private void LimparVariaveis()
        {
            Pedido.DocumentoImpressao = null;
        }
        private void BtnTeste_Click(object sender, EventArgs e)
        {
        }

        private void ButtonCozinha_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(GalvaVan.Activitys.Cozinha.ActCozinha));
            intent.PutExtra("CodigoStatus", 1);
            StartActivity(intent);
            Finish();
        }
        private void ButtonBalcaoF_Click(object sender, EventArgs e)
        {
            //cria Pedido Vazio

            Intent intent = new Intent(this, typeof(ActBalcao));
            // Seeds an otherwise empty order whose table group is BALCAO; unlike the other counter
            // handler, this one skips LimparVariaveis and keeps this screen open.
            Entidades.Complex.Pedido pedido = new Entidades.Complex.Pedido()
            {
                comanda = new Entidades.Mesas() { Grupo = "BALCAO" }

            };

            // The order crosses to the next activity as a JSON string in the jsonItem extra, not
            // as an object.
            string jsonString = JsonConvert.SerializeObject(pedido);
            intent.PutExtra("jsonItem", jsonString);
            StartActivity(intent);

        }
        private void ButtonPesCliente_Click(object sender, EventArgs e)
        {
            LimparVariaveis();
            Intent intent = new Intent(this, typeof(GalvaVan.Localiza.actLocalizaCliente));
            // Marks the shared origin as NovoDelivery before the client lookup screen opens.
            Pedido.activityOrigem = Pedido.ActivityOrigem.NovoDelivery;
            // A new delivery order carries DELIVERY both as its table group and as the header OBS
            // text.
            Entidades.Complex.Pedido pedido = new Entidades.Complex.Pedido()
            {
                comanda = new Entidades.Mesas() { Grupo = "DELIVERY" },
               cab = new Entidades.VendasCab() { OBS = "DELIVERY" }
            };

            string jsonString = JsonConvert.SerializeObject(pedido);
            intent.PutExtra("jsonItem", jsonString);
            StartActivity(intent);


        }
        private void ButtonMesaF_Click(object sender, EventArgs e)
        {
            LimparVariaveis();
            Intent intent = new Intent(this, typeof(ActMesa));
            // Both table handlers open ActMesa with the same tipoVenda and differ only in the
            // Aberto flag: false here, true in ButtonMesa_Click.
            intent.PutExtra("Aberto", false);
            intent.PutExtra("tipoVenda", "MESA;");
            StartActivity(intent);
        }
        private void ButtonMesa_Click(object sender, EventArgs e)
        {
            LimparVariaveis();
            Intent intent = new Intent(this, typeof(ActMesa));
            intent.PutExtra("Aberto", true);
            intent.PutExtra("tipoVenda", "MESA;");
            StartActivity(intent);
        }

        private void ButtonBalcao_Click(object sender, EventArgs e)
        {
            LimparVariaveis();
            Intent intent = new Intent(this, typeof(ActBalcao));

            // Opens the counter screen in order-list mode and passes no seeded order, unlike
            // ButtonBalcaoF_Click.
            intent.PutExtra("VerPedidos", true);
            StartActivity(intent);
        }
        
        private void ButtonDelivery_Click(object sender, EventArgs e)
        {
            LimparVariaveis();
            Intent intent = new Intent(this, typeof(ActDeliverys));

            // The delivery list receives the sale type with its trailing semicolon, the same form
            // the table handlers use.
            intent.PutExtra("tipoVenda", "DELIVERY;");
            intent.PutExtra("VerPedido", true);
            StartActivity(intent);
        }
    

    }
}
