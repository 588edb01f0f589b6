using Android.App;

namespace GalvaVan.Activitys.Dellivery
{
    /// <summary>
    /// Screen of a later issue; here only so that the app links.
    /// </summary>
    [Activity(Label = "ActMontaPizza")]
    public class ActMontaPizza : Activity
    {
    }
}
