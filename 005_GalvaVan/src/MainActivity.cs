using System;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Android.Widget;
using Java.Util;

namespace GalvaVan
{
    /// <summary>
    /// Printer screen: lists the paired Bluetooth devices. A tap connects to that printer, keeps the
    /// socket in MySocket and starts SendActivity, which prints Pedido.DocumentoImpressao.
    /// </summary>
    [Activity(Label = "Impressora")]
    public class MainActivity : Activity
    {
        public static BluetoothSocket MySocket;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DiscoverLayout);

            LinearLayout listGekoppeld = FindViewById<LinearLayout>(Resource.Id.listGekoppeld);
            foreach (BluetoothDevice device in BluetoothAdapter.DefaultAdapter.BondedDevices)
            {
                Button btnDevice = new Button(this) { Text = device.Name };
                btnDevice.Click += async (sender, e) =>
                {
                    // Serial port profile (SPP), the service of the Bluetooth receipt printers.
                    MySocket = device.CreateRfcommSocketToServiceRecord(UUID.FromString("00001101-0000-1000-8000-00805F9B34FB"));
                    await MySocket.ConnectAsync();

                    StartActivity(new Intent(this, typeof(SendActivity)));
                    this.Finish();
                };
                listGekoppeld.AddView(btnDevice);
            }
        }
    }
}
