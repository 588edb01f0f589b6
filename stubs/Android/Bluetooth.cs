// Stand-in for the Android host (not the real Android API): Android.Bluetooth. The adapter has
// one paired device, a receipt printer. Its socket's output stream appends what it receives to
// the file AndroidHost.ArquivoImpressora names, waiting while AndroidHost.ImpressoraOcupada; its
// input stream receives the printer's answer (AndroidHost.RespostaImpressora, none by default),
// then blocks, and throws Java.IO.IOException once the socket is closed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.App;

namespace Android.Bluetooth
{
    /// <summary>
    /// Imitates Android's Bluetooth classes around one bonded printer that BondedDevices and
    /// GetRemoteDevice both hand out. Its sockets share a closed event and the answer bytes that
    /// Connect loads. Writes wait on AndroidHost and then append to a file. Reads return the answer
    /// once, then wait for Close.
    /// </summary>
    public enum Bond { None = 10, Bonding = 11, Bonded = 12 }

    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        BluetoothAdapter() { }

        public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter();

        /// <summary>The paired printer.</summary>
        internal static readonly BluetoothDevice Impressora = new BluetoothDevice("Impressora BT", "00:11:22:33:44:55", true);

        public bool IsEnabled { get { return true; } }
        public bool IsDiscovering { get { return false; } }
        public string Name { get { return "Aparelho"; } }
        public string Address { get { return "02:00:00:00:00:00"; } }

        public ICollection<BluetoothDevice> BondedDevices { get { return new List<BluetoothDevice> { Impressora }; } }

        public bool Enable() { return true; }
        /// <summary>
        /// Returns true but discovers nothing, and IsDiscovering stays false, unlike Android, where
        /// discovery runs in the background and reports the devices it finds.
        /// </summary>
        public bool StartDiscovery() { return true; }
        public bool CancelDiscovery() { return true; }

        /// <summary>
        /// Any string is accepted here, unlike Android, which throws IllegalArgumentException for a
        /// malformed address; an unknown address gives an unbonded device whose sockets fail on
        /// Connect.
        /// </summary>
        public BluetoothDevice GetRemoteDevice(string address)
        {
            return string.Equals(address, Impressora.Address, StringComparison.OrdinalIgnoreCase)
                ? Impressora
                : new BluetoothDevice(null, address, false);
        }
    }

    public sealed class BluetoothDevice : Java.Lang.Object
    {
        readonly bool impressora;

        internal BluetoothDevice(string name, string address, bool impressora)
        {
            Name = name;
            Address = address;
            this.impressora = impressora;
        }

        public string Name { get; }
        public string Address { get; }
        public Bond BondState { get { return impressora ? Bond.Bonded : Bond.None; } }

        /// <summary>
        /// The uuid is ignored here, unlike Android, which uses it to look up the service on the
        /// remote device.
        /// </summary>
        public BluetoothSocket CreateRfcommSocketToServiceRecord(Java.Util.UUID uuid) { return new BluetoothSocket(this, impressora); }

        public BluetoothSocket CreateInsecureRfcommSocketToServiceRecord(Java.Util.UUID uuid) { return new BluetoothSocket(this, impressora); }

        public override string ToString() { return Address; }
    }

    public sealed class BluetoothSocket : Java.Lang.Object
    {
        readonly bool impressora;
        readonly ManualResetEventSlim fechado = new ManualResetEventSlim();
        string arquivo;
        byte[] resposta;

        internal BluetoothSocket(BluetoothDevice device, bool impressora)
        {
            RemoteDevice = device;
            this.impressora = impressora;
            InputStream = new Entrada(this);
            OutputStream = new Saida(this);
        }

        public BluetoothDevice RemoteDevice { get; }
        public bool IsConnected { get; private set; }
        public Stream InputStream { get; }
        public Stream OutputStream { get; }

        /// <summary>Connects to the printer (any other device fails, as one out of reach).</summary>
        public void Connect()
        {
            if (fechado.IsSet) throw new Java.IO.IOException("socket closed");
            if (!impressora) throw new Java.IO.IOException("read failed, socket might closed or timeout, read ret: -1");
            arquivo = AndroidHost.Atual?.ArquivoImpressora
                ?? Environment.GetEnvironmentVariable("ANDROID_PRINTER_FILE") ?? "/sdcard/VirtualStore/impressora.txt";
            var pasta = Path.GetDirectoryName(Path.GetFullPath(arquivo));
            if (!Directory.Exists(pasta)) Directory.CreateDirectory(pasta);
            var texto = AndroidHost.Atual?.RespostaImpressora;
            if (!string.IsNullOrEmpty(texto)) resposta = System.Text.Encoding.UTF8.GetBytes(texto);
            IsConnected = true;
        }

        public Task ConnectAsync() { return Task.Run(() => Connect()); }

        public void Close()
        {
            IsConnected = false;
            fechado.Set();
        }

        protected override void Dispose(bool disposing) { Close(); }

        sealed class Entrada : Stream
        {
            readonly BluetoothSocket socket;

            public Entrada(BluetoothSocket socket) { this.socket = socket; }

            /// <summary>The printer's answer, if it has one; then blocks until the socket is closed and throws.</summary>
            public override int Read(byte[] buffer, int offset, int count)
            {
                var r = Interlocked.Exchange(ref socket.resposta, null);
                if (r != null && !socket.fechado.IsSet)
                {
                    Array.Copy(r, 0, buffer, offset, Math.Min(r.Length, count));
                    return Math.Min(r.Length, count);
                }
                socket.fechado.Wait();
                throw new Java.IO.IOException("bt socket closed, read return: -1");
            }

            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return false; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        }

        sealed class Saida : Stream
        {
            readonly BluetoothSocket socket;

            public Saida(BluetoothSocket socket) { this.socket = socket; }

            /// <summary>What the printer receives is appended to its file; a busy printer makes it wait.</summary>
            public override void Write(byte[] buffer, int offset, int count)
            {
                AndroidHost.Atual?.AguardarImpressora();
                if (!socket.IsConnected) throw new Java.IO.IOException("Broken pipe");
                lock (socket)
                    using (var f = new FileStream(socket.arquivo, FileMode.Append, FileAccess.Write))
                        f.Write(buffer, offset, count);
            }

            public override bool CanRead { get { return false; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return true; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
            public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        }
    }
}
