using Android.App;

namespace GalvaVan
{
    /// <summary>
    /// Screen of a later issue; here only so that the app links.
    /// </summary>
    [Activity(Label = "ActVendas")]
    public class ActVendas : Activity
    {
    }
}
