using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using DTO;
using Extensions;
using GalvaVan.Helpers;
using GalvaVan.Misc;
using Newtonsoft.Json;

namespace GalvaVan.Activitys.Dellivery
{
    /// <summary>
    /// The payment of a delivery ("jsonItem", the order): the method and the cash the client will
    /// pay with. The note goes back in "obsTroco"; Pedido.activityOrigem is left as the caller set
    /// it.
    /// </summary>
    [Activity(Label = "Forma de pagamento")]
    public class ActAddFormaPgto : Activity
    {
        decimal total;
        Spinner cboFormasPgto;
        EditText txtValorRecebido;
        TextView txtTroco;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ActionBar.Hide();
            SetContentView(Resource.Layout.TelaAddFormaPgto);

            total = JsonConvert.DeserializeObject<Entidades.Complex.Pedido>(Intent.GetStringExtra("jsonItem")).TotalItens;
            FindViewById<TextView>(Resource.Id.tvTotalPedido).Text = "TOTAL: " + total.ToString("N2");

            cboFormasPgto = FindViewById<Spinner>(Resource.Id.cboFormasPgto);
            cboFormasPgto.SetAdapterStringSpinner(this, string.Join(";", new FormasPgtoDTO().Todos(true).Select(l => l.Nome)));

            txtTroco = FindViewById<TextView>(Resource.Id.txtTroco);
            txtValorRecebido = FindViewById<EditText>(Resource.Id.txtValorRecebido);
            txtValorRecebido.TextChanged += (s, e) =>
            {
                txtTroco.Text = txtValorRecebido.Text.IsNumber() ? "TROCO: " + (txtValorRecebido.Text.ToDecimalAndroid() - total).ToString("N2") : "";
            };

            FindViewById<ImageButton>(Resource.Id.btnVoltar).Click += (s, e) =>
            {
                Pedido.activityOrigem = Pedido.ActivityOrigem.Indefinido;
                Finish();
            };
            FindViewById<Button>(Resource.Id.btnGravar).Click += BtnGravar_Click;
        }

        private void BtnGravar_Click(object sender, System.EventArgs e)
        {
            // The note is appended to the header's OBS (which holds "DELIVERY"), hence the leading
            // space. The cash given is optional; when given it must cover the order.
            string obsTroco = " " + cboFormasPgto.SelectedItem.ToString();
            if (txtValorRecebido.Text.IsNumber())
            {
                decimal recebido = txtValorRecebido.Text.ToDecimalAndroid();
                if (recebido < total)
                {
                    "ATENÇÃO".AlertMsg("O valor recebido é menor que o total do pedido.", "OK", this);
                    return;
                }
                obsTroco += string.Format(" TROCO PARA {0:N2} TROCO {1:N2}", recebido, recebido - total);
            }

            Intent intent = new Intent();
            intent.PutExtra("obsTroco", obsTroco);
            SetResult(Result.Ok, intent);
            Finish();
        }
    }
}
