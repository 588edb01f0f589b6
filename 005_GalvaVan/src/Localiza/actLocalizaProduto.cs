using Android.App;

namespace GalvaVan.Localiza
{
    /// <summary>
    /// Screen of a later issue; here only so that the app links.
    /// </summary>
    [Activity(Label = "actLocalizaProduto")]
    public class actLocalizaProduto : Activity
    {
    }
}
