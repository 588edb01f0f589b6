using System.IO;
using System.Linq;
using Android.App;
using DTO.AcessoDados;
using Xunit;

namespace GalvaVan.Tests
{
    /// <summary>
    /// First start, login, sync and the PDV home, run in the device with the server stand-in.
    /// </summary>
    public class InicioTests
    {
        /// <summary>
        /// Reads a product's name from the app's local database, so a test can see whether a sync
        /// brought a server change down.
        /// </summary>
        private static object NomeLocal(int codigoProduto)
        {
            return new mySQLite().myExecute("SELECT Nome FROM Produtos WHERE Codigo=@p0", true, codigoProduto);
        }

        private static void RenomearNoServidor(Dispositivo d, string de, string para)
        {
            string arquivo = Path.Combine(d.Dados, "Produtos.json");
            File.WriteAllText(arquivo, File.ReadAllText(arquivo).Replace(de, para));
        }

        [Fact]
        public void PrimeiroInicio_PedePermissao_Configura_ESincronizaTudo()
        {
            using (var d = new Dispositivo())
            {
                d.Configurar();

                Assert.True(File.Exists("/sdcard/VirtualStore/config.xml"));
                Assert.True(File.Exists("/sdcard/VirtualStore/getConfig.xml"));
                Assert.Equal("X-BURGUER", NomeLocal(1));
                Assert.Equal(1, new DTO.UsuarioDTO().Select("Codigo", "1").Codigo);
                Assert.NotEmpty(new DTO.FormasPgtoDTO().Todos(true));
                Assert.Equal("RUA DO MERCADO", new DTO.EnderecoDTO().SelectList(3).Single().Endereco);
            }
        }

        [Fact]
        public void Login_SenhaErradaRecusa_SenhaCertaAbreOInicioPDV()
        {
            using (var d = new Dispositivo())
            {
                d.Configurar();

                // The password box must mask its text, so its input type is text combined with the
                // password variation.
                Assert.Equal(Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPassword,
                    d.Host.Executar(() => d.Host.AcharView<Android.Widget.EditText>("editSenha").InputType));
                d.Entrar("ADMIN", "999");
                // A wrong password shows an error and leaves the login screen in place.
                Assert.Equal("Dados inválidos.", d.Mensagem());
                d.Host.Botao("OK");
                Assert.IsType<ActLogin>(d.Host.Atividade);

                // The user is typed in lower case and still accepted. The home then shows it in
                // upper case.
                d.Entrar("admin", "123");
                Assert.IsType<ActInicioPDV>(d.Host.Atividade);
                Assert.Equal("ADMIN", d.Texto("txtvwUsuario"));
                // The password is not kept in the config after a successful login.
                Assert.Equal("", new Misc.Miscelania().LerXML(new config(), "").ultimaSenha);
            }
        }

        /// <summary>A sync that fails with the server stopped can be tried again once it answers.</summary>
        [Fact]
        public void SincronizarDeNovo_NoLoginENoInicioPDV()
        {
            using (var d = new Dispositivo())
            {
                d.Configurar();
                d.Entrar("ADMIN", "123");
                d.Host.Tocar("btnLogoff");
                d.Ocioso();

                d.Desligar();
                d.Entrar("ADMIN", "123");
                d.Host.Botao("Sim");
                // Waits up to 100 rounds of 0.3 for the app to go idle, pressing Cancelar on any
                // retry question on the way, so the failure message is reached.
                for (int i = 0; i < 100 && !d.Host.AguardarOcioso(0.3); i++)
                    if (d.Host.Dialogos.OfType<AlertDialog>().Any(x => x.Botoes.Contains("Cancelar")))
                        d.Host.Botao("Cancelar");
                Assert.StartsWith("Falha ao tentar CAPTURAR", d.Mensagem());
                d.Host.Botao("OK");
                d.Ligar();

                // Once the server is back, the renamed product must arrive through the sync
                // offered at login.
                RenomearNoServidor(d, "X-BURGUER", "X-BURGUER DUPLO");
                d.Entrar("ADMIN", "123");
                Assert.Equal("Sincronizar dados ?", d.Mensagem());
                d.Host.Botao("Sim");
                d.Ocioso();
                Assert.IsType<ActInicioPDV>(d.Host.Atividade);
                Assert.Equal("X-BURGUER DUPLO", NomeLocal(1));

                RenomearNoServidor(d, "X-SALADA", "X-SALADA ESPECIAL");
                // The home's sync button fetches a second rename without leaving the screen.
                d.Host.Tocar("btnSincronizar");
                d.Ocioso();
                Assert.Equal("X-SALADA ESPECIAL", NomeLocal(2));
                Assert.IsType<ActInicioPDV>(d.Host.Atividade);

                // A server name that does not resolve: the sync says the server is not reached.
                d.Host.Tocar("btnLogoff");
                d.Ocioso();
                d.Host.Tocar("ic_settings");
                d.Ocioso();
                // The .invalid domain never resolves, so this sync cannot reach any server.
                d.Host.Digitar("txtIp", "servidor.invalid");
                d.Host.Tocar("btnSalvarConfig");
                d.Ocioso();
                d.Entrar("ADMIN", "123");
                d.Host.Botao("Sim");
                d.Ocioso();
                Assert.Equal("Não foi possível contatar o servidor.", d.Mensagem());
            }
        }

        /// <summary>The server-failure question, awaited as soon as it opens, answers the button pressed.</summary>
        [Fact]
        public void PerguntaDeFalha_AguardaOBotao()
        {
            using (var host = new AndroidHost())
            {
                host.Iniciar(typeof(actDialog));
                // The task is awaited as soon as the dialog opens. It must stay pending until a
                // button is pressed.
                var resposta = actDialog.AguardaResposta();
                Assert.False(resposta.IsCompleted);
                host.Botao("Repetir");
                Assert.True(resposta.Wait(5000));
                // Repetir completes the task with true.
                Assert.Equal(true, resposta.Result);
            }
        }

        /// <summary>The store's type, read on the first start, stays on the next login.</summary>
        [Fact]
        public void Restaurante_NoLoginSeguinte_AbreDeNovoOInicioRestaurante()
        {
            using (var d = RestauranteTests.Restaurante())
            {
                d.Host.Tocar("bLogoff");
                d.Ocioso();
                d.Entrar("ADMIN", "123");
                // Declining the sync still opens the restaurant home, because the store type saved
                // on the first start is kept.
                d.Host.Botao("Não");
                d.Ocioso();
                Assert.IsType<ActInicioRestaurante>(d.Host.Atividade);
            }
        }

        [Fact]
        public void InicioPDV_ContaPedidosEmAndamento_ELogoffLimpaOUsuario()
        {
            using (var d = new Dispositivo())
            {
                d.Configurar();
                // Two order files in Pedidos should make the home's counter read "02".
                Directory.CreateDirectory("/sdcard/VirtualStore/Pedidos");
                File.WriteAllText("/sdcard/VirtualStore/Pedidos/1.xml", "");
                File.WriteAllText("/sdcard/VirtualStore/Pedidos/2.xml", "");
                d.Entrar("ADMIN", "123");
                Assert.NotNull(d.Host.AcharView("02"));

                d.Host.Tocar("btnLogoff");
                d.Ocioso();
                Assert.IsType<ActLogin>(d.Host.Atividade);
                // Logoff empties the user box and clears both the last user and the last password
                // in the config.
                Assert.Equal("", d.Texto("editUsuario"));
                config cfg = new Misc.Miscelania().LerXML(new config(), "");
                Assert.Equal("", cfg.ultimoUsuarioLogado);
                Assert.Equal("", cfg.ultimaSenha);
            }
        }
    }
}
