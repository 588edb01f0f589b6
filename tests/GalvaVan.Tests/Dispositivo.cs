using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Android.App;
using Xunit;

namespace GalvaVan.Tests
{
    /// <summary>
    /// A phone as its user finds it: an empty /sdcard/VirtualStore, the stand-in of the store's
    /// web server on 127.0.0.1 with a copy of the seed data, and the Android host with the app.
    /// </summary>
    public sealed class Dispositivo : IDisposable
    {
        public static readonly string Raiz = AcharRaiz();
        public readonly AndroidHost Host;
        public readonly string Dados;
        public readonly int Porta;
        private Process servidor;

        /// <param name="ajustarDados">Changes the server's data before it starts.</param>
        public Dispositivo(Action<string> ajustarDados = null)
        {
            if (Directory.Exists("/sdcard/VirtualStore"))
                Directory.Delete("/sdcard/VirtualStore", true);
            Dados = Path.Combine(Path.GetTempPath(), "galvavan-" + Guid.NewGuid().ToString("N"));
            Copiar(Path.Combine(Raiz, "stubs/Servidor/dados"), Dados);
            ajustarDados?.Invoke(Dados);

            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Porta = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Ligar();

            Host = new AndroidHost();
        }

        /// <summary>Starts the server on its port and data, as after Desligar.</summary>
        public void Ligar()
        {
            servidor = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"",
                Path.Combine(Raiz, "stubs/Servidor/bin/Debug/net48/Servidor.exe"), Porta, Dados)) { UseShellExecute = false });
            for (int i = 0; i < 100 && !Responde(); i++)
                Thread.Sleep(100);
        }

        public void Desligar()
        {
            servidor.Kill();
            servidor.WaitForExit();
        }

        /// <summary>
        /// Sets the store's type (getConfig's TipoPDV) in the server's data; it is read on a first
        /// start.
        /// </summary>
        public static void Loja(string dados, int tipoPDV)
        {
            string arquivo = Path.Combine(dados, "getConfig.json");
            File.WriteAllText(arquivo, File.ReadAllText(arquivo).Replace("\"TipoPDV\": 6", "\"TipoPDV\": " + tipoPDV));
        }

        /// <summary>
        /// First start: the config screen gets the server's address, then the login screen runs
        /// the first sync.
        /// </summary>
        public void Configurar()
        {
            Host.Iniciar(typeof(ActLogin).Assembly);
            Ocioso();
            Assert.IsType<ActConfig>(Host.Atividade);
            Host.Digitar("txtIp", "127.0.0.1");
            Host.Digitar("txtPorta", Porta.ToString());
            Host.Tocar("btnSalvarConfig");
            Ocioso();
            Assert.IsType<ActLogin>(Host.Atividade);
        }

        public void Entrar(string usuario, string senha)
        {
            Host.Digitar("editUsuario", usuario);
            Host.Digitar("editSenha", senha);
            Host.Tocar("btnEntrar");
            Ocioso();
        }

        /// <summary>
        /// The client search from a tile: the search text, then a tap (or a long press) on the
        /// client. The screen that opens is returned.
        /// </summary>
        public Activity LocalizarCliente(string tile, string busca, string nome, bool pressionar = false)
        {
            Host.Tocar(tile);
            Ocioso();
            Assert.IsType<GalvaVan.Localiza.actLocalizaCliente>(Host.Atividade);
            Host.Digitar("txtCriterioPesquisa", busca);
            Host.Tocar("btnLocalizarCliente");
            Ocioso();
            if (pressionar)
                Host.Pressionar(nome);
            else
                Host.Tocar(nome);
            Ocioso();
            return Host.Atividade;
        }

        public void Ocioso()
        {
            Host.AguardarOcioso(60);
            Assert.Empty(Host.Erros);
        }

        /// <summary>
        /// The message of the dialog on top.
        /// </summary>
        public string Mensagem()
        {
            return ((AlertDialog)Host.Dialogos[Host.Dialogos.Count - 1]).Mensagem;
        }

        public string Texto(string id)
        {
            return Host.Executar(() => Host.AcharView<Android.Widget.TextView>(id).Text);
        }

        public void Dispose()
        {
            Host.Dispose();
            if (!servidor.HasExited)
                servidor.Kill();
            Directory.Delete(Dados, true);
        }

        private bool Responde()
        {
            try
            {
                using (var c = new TcpClient())
                {
                    c.Connect(IPAddress.Loopback, Porta);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private static void Copiar(string de, string para)
        {
            Directory.CreateDirectory(para);
            foreach (var f in Directory.GetFiles(de))
                File.Copy(f, Path.Combine(para, Path.GetFileName(f)));
            foreach (var d in Directory.GetDirectories(de))
                Copiar(d, Path.Combine(para, Path.GetFileName(d)));
        }

        private static string AcharRaiz()
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(d.FullName, "GalvaVan.sln")))
                d = d.Parent;
            return d.FullName;
        }
    }
}
