using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Entidades;
using Extensions;
using Newtonsoft.Json;

namespace GalvaVan.Activitys.Dellivery
{
    /// <summary>
    /// The note of an order line ("itemJson"), which goes back under the same key with the same
    /// SeqItem. A user who may change prices also sees the line's price; a new price goes back
    /// in "jsonItem" under RetornoPedido.AlterarPrecoVenda instead.
    /// </summary>
    [Activity(Label = "Observação")]
    public class ActObsDelivery : Activity
    {
        VendasDet item;
        EditText txtOBS;
        EditText txtNovoValor;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ActionBar.Hide();
            SetContentView(Resource.Layout.TelaObs);

            // The ice-cream lines open this screen by "Familia" alone, without the line.
            item = Extension.FromJson<VendasDet>(Intent.GetStringExtra("itemJson") ?? "") ?? new VendasDet();

            FindViewById<TextView>(Resource.Id.tvNomeProduto).Text = item.nomeProduto;
            txtOBS = FindViewById<EditText>(Resource.Id.txtOBS);
            txtOBS.Text = item.OBS;
            txtNovoValor = FindViewById<EditText>(Resource.Id.txtNovoValor);
            txtNovoValor.Text = item.Venda.ToString("N2");
            if (!(Pedido.usuarioLogado.AlteraProduto || Pedido.usuarioLogado.Ret_AlteraTabPreco.ToBool()))
                txtNovoValor.Visibility = ViewStates.Gone;

            FindViewById<Button>(Resource.Id.btnCancelObs).Click += (s, e) =>
            {
                Pedido.activityOrigem = Pedido.ActivityOrigem.Indefinido;
                Finish();
            };
            FindViewById<Button>(Resource.Id.btnGravarObs).Click += BtnGravarObs_Click;
        }

        private void BtnGravarObs_Click(object sender, System.EventArgs e)
        {
            item.OBS = txtOBS.Text;
            Intent intent = new Intent();

            // Without a line (an ice cream's note) there is no price to change.
            if (item.SeqItem > 0 && txtNovoValor.Text.IsNumber() && txtNovoValor.Text.ToDecimalAndroid() != item.Venda)
            {
                decimal valor = txtNovoValor.Text.ToDecimalAndroid();
                // As in ActGrafica's price popup, the difference from the list price is kept as
                // Acrescimo or as a negative Desconto for the whole line.
                item.Acrescimo = valor > item.Venda ? (valor - item.Venda) * item.QtdCom : 0;
                item.Desconto = valor < item.Venda ? (valor - item.Venda) * item.QtdCom : 0;
                Pedido.activityOrigem = Pedido.ActivityOrigem.Indefinido;
                Pedido.RetornoPedido = Pedido.retornoPedido.AlterarPrecoVenda;
                intent.PutExtra("jsonItem", JsonConvert.SerializeObject(item));
            }
            else
                intent.PutExtra("itemJson", JsonConvert.SerializeObject(item));

            SetResult(Result.Ok, intent);
            Finish();
        }
    }
}
