using Android.App;
using Android.Bluetooth;

namespace GalvaVan
{
    /// <summary>
    /// Screen of a later issue; here only so that the app links.
    /// </summary>
    [Activity(Label = "MainActivity")]
    public class MainActivity : Activity
    {
        public static BluetoothSocket MySocket;
    }
}
