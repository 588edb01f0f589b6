// Stand-in for the phone: a console device. It loads the app's assembly, starts its
// MainLauncher activity on the Android stand-in (Android.App.AndroidHost), prints the screen and
// takes the user's touches and typing from standard input, one command a line:
//   tocar <id, text or image>     tap a view (by its Resource.Id name, its text, or its image or background image)
//   pressionar <id, text or image> long-press a view (or its nearest parent that takes a long press)
//   digitar <id> <text>           type text into an EditText
//   escolher <spinner id> <item>  pick a Spinner's item by its text
//   botao <text>                  press a button of the open dialog
//   voltar                        the Back key
//   tela                          print the screen again
//   esperar <seconds>             let the app run for that long
//   sair                          turn the device off
// After each command it waits until the app is idle (or waits on the user) and prints the screen.
using System;
using System.Linq;
using System.Text;
using System.Threading;
using Android.App;

namespace Aparelho
{
    static class Programa
    {
        const double EsperaMaxima = 120;

        static int Main(string[] args)
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            Console.InputEncoding = new UTF8Encoding(false);
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono Aparelho.exe <app assembly>");
                return 2;
            }

            var host = new AndroidHost();
            int errosVistos = 0;
            try
            {
                host.Iniciar(args[0]);
            }
            catch (Exception e)
            {
                Console.WriteLine("!! the app could not start: " + e);
                return 1;
            }
            Acalmar(host);
            Mostrar(host, ref errosVistos);

            string linha;
            while ((linha = Console.ReadLine()) != null)
            {
                linha = linha.Trim();
                if (linha.Length == 0) continue;
                Console.WriteLine("> " + linha);
                int espaco = linha.IndexOf(' ');
                string comando = espaco < 0 ? linha : linha.Substring(0, espaco);
                string resto = espaco < 0 ? "" : linha.Substring(espaco + 1).Trim();
                try
                {
                    switch (comando)
                    {
                        case "tocar": host.Tocar(resto); break;
                        case "pressionar": host.Pressionar(resto); break;
                        case "digitar": host.Digitar(Primeiro(resto), Depois(resto)); break;
                        case "escolher": host.Escolher(Primeiro(resto), Depois(resto)); break;
                        case "botao": host.Botao(resto); break;
                        case "voltar": host.Voltar(); break;
                        case "tela": break;
                        case "esperar": Thread.Sleep(TimeSpan.FromSeconds(double.Parse(resto, System.Globalization.CultureInfo.InvariantCulture))); break;
                        case "sair":
                            host.Dispose();
                            Environment.Exit(0);
                            break;
                        default:
                            Console.WriteLine("commands: tocar <id|text|image> | pressionar <id|text|image> | digitar <id> <text> | escolher <spinner id> <item> | botao <text> | voltar | tela | esperar <s> | sair");
                            continue;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("!! " + e.Message);
                }
                Acalmar(host);
                Mostrar(host, ref errosVistos);
            }
            host.Dispose();
            Environment.Exit(0);
            return 0;
        }

        static string Primeiro(string s)
        {
            int i = s.IndexOf(' ');
            return i < 0 ? s : s.Substring(0, i);
        }

        static string Depois(string s)
        {
            int i = s.IndexOf(' ');
            return i < 0 ? "" : s.Substring(i + 1);
        }

        /// <summary>
        /// Waits until the app is idle; or, when a dialog with buttons is open and the screen has
        /// not changed for a second, until it waits on the user.
        /// </summary>
        static void Acalmar(AndroidHost host)
        {
            var limite = DateTime.UtcNow.AddSeconds(EsperaMaxima);
            string tela = null;
            var desde = DateTime.UtcNow;
            while (!host.AguardarOcioso(0.25))
            {
                var agora = host.Tela();
                if (agora != tela) { tela = agora; desde = DateTime.UtcNow; }
                bool perguntando = host.Dialogos.OfType<AlertDialog>().Any(d => d.Botoes.Count > 0);
                if (perguntando && DateTime.UtcNow - desde > TimeSpan.FromSeconds(1)) return;
                if (DateTime.UtcNow > limite)
                {
                    Console.WriteLine("(the app is still busy)");
                    return;
                }
            }
        }

        static void Mostrar(AndroidHost host, ref int errosVistos)
        {
            Console.Write(host.Tela());
            var erros = host.Erros;
            for (; errosVistos < erros.Count; errosVistos++)
                Console.WriteLine("!! the app failed: " + erros[errosVistos].GetType().Name + ": " + erros[errosVistos].Message);
            Console.WriteLine();
        }
    }
}
