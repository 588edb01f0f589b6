using System;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace GalvaVan
{
    [Activity(Label = "SendActivity")]
    public class SendActivity : Activity
    {
        const int buf_size = 1024;
        byte[] inputbuffer = new byte[buf_size];
        System.Threading.Timer timer;
        bool imprimindo;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SendLayout);

            // MainActivity.MySocket must already be connected; reading starts before any line is
            // sent.
            ReadThread readThread = new ReadThread(MainActivity.MySocket.InputStream);
            readThread.StreamRead += Reading_StreamRead;
            readThread.Start();
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Printing starts on the first resume only; a later resume (after a pause) finds it
            // already running.
            if (imprimindo)
                return;
            imprimindo = true;
            Imprimir();
        }


        /// <summary>
        /// Async void, so exceptions here never reach a caller.
        /// </summary>
        private async void Imprimir()
        {
                    for (int i = 0; i < Pedido.DocumentoImpressao.Count; i++)
                    {
                        // Each document line is UTF-8 encoded and ended with CR LF.
                        byte[] bytesLinha = Encoding.UTF8.GetBytes(Pedido.DocumentoImpressao[i] + "\r\n");
                        try
                        {
                            // Awaiting each write keeps the lines in document order.
                            await MainActivity.MySocket.OutputStream.WriteAsync(bytesLinha, 0, bytesLinha.Length);
                        }
                        catch (System.Exception) when (IsFinishing)
                        {
                            // Back has closed the socket and finished the activity: the lines left
                            // are not sent.
                            return;
                        }
                    }

                    // The socket is closed only after the last line has been written.
                    MainActivity.MySocket.Close();
                    MainActivity.MySocket.Dispose();

                    this.Finish();
        }

        void Reading_StreamRead(object sender, ReadThread.StreamReadEventArgs e)
        {
            // The view is touched here, so this must run on the UI thread. What the device sends
            // is only shown, not written back to the printer.
            RunOnUiThread(() =>
            {
                TextView txtReceive = FindViewById<TextView>(Resource.Id.txtReceive);
                txtReceive.Append(e.Data);
            });
        }

        /// <summary>
        /// The socket is closed before the activity leaves the screen.
        /// </summary>
        public override void OnBackPressed()
        {
            MainActivity.MySocket.Close();
            MainActivity.MySocket.Dispose();

            base.OnBackPressed();
        }

        void BtnDisconnect_Click(object sender, EventArgs e)
        {
            MainActivity.MySocket.Close();
            MainActivity.MySocket.Dispose();
            this.Finish();
        }

        void BtnSend_Click(object sender, EventArgs e)
        {
        }
    }
}
