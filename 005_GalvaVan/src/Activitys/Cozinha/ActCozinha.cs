using Android.App;

namespace GalvaVan.Activitys.Cozinha
{
    /// <summary>
    /// Screen of a later issue; here only so that the app links.
    /// </summary>
    [Activity(Label = "ActCozinha")]
    public class ActCozinha : Activity
    {
    }
}
