using Android.App;

namespace GalvaVan
{
    /// <summary>
    /// Screen of a later issue; here only so that the app links.
    /// </summary>
    [Activity(Label = "ActBalcao")]
    public class ActBalcao : Activity
    {
    }
}
