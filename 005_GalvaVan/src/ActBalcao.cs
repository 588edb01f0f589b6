using Android.App;
using Android.Content.PM;
using Newtonsoft.Json;

namespace GalvaVan
{
    /// <summary>
    /// The counter's comandas (tables of the group BALCAO), picked like tables: with VerPedidos the
    /// open ones, to open their order; with a new counter order in jsonItem the closed ones, to give
    /// it one and take it to ActGrafica.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class ActBalcao : ActMesa
    {
        protected override int Layout { get { return Resource.Layout.TelaBalcao; } }

        protected override void CapturarValoresIntent()
        {
            grupo = "BALCAO";
            aberto = Intent.GetBooleanExtra("VerPedidos", false);
            string jsonItem = Intent.GetStringExtra("jsonItem");
            if (jsonItem != null)
                pedidoNovo = JsonConvert.DeserializeObject<Entidades.Complex.Pedido>(jsonItem);
        }
    }
}
