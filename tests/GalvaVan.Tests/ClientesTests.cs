/*
 * Each test builds its own Dispositivo inside a using block, so every run gets an empty local
 * store, a fresh copy of the server data and its own server process, all torn down at the end. A
 * test runs Configurar and then Entrar, which lands on the PDV home. From there it drives the app
 * by view id or visible text and calls Ocioso after every action that changes the screen. Results
 * are checked in three places: the screen on top (Host.Atividade), the local database read through
 * PessoaDTO, and, after btnSincronizar, the JSON files the server writes into d.Dados.
 */
using System.IO;
using Android.App;
using DTO;
using Entidades;
using Newtonsoft.Json;
using Xunit;

namespace GalvaVan.Tests
{
    /// <summary>
    /// Registering a client from the PDV home, finding it from NOVO PEDIDO and CREDIÁRIO, and
    /// editing it from the search (a long press).
    /// </summary>
    public class ClientesTests
    {
        /// <summary>
        /// Starts and ends on the PDV home tile. The Ocioso after opening the form is needed
        /// because the text fields do not exist until the form is shown. The caller checks which
        /// screen is left, since a refused save stays on the form.
        /// </summary>
        private static void Cadastrar(Dispositivo d, string nome, string cpf)
        {
            d.Host.Tocar("NOVO CLIENTE");
            d.Ocioso();
            d.Host.Digitar("txtNome", nome);
            d.Host.Digitar("txtCpfCnpj", cpf);
            d.Host.Tocar("btnGravarMesa");
            d.Ocioso();
        }

        [Fact]
        public void NovoCliente_RecusaNomeVazioECpfInvalido_GravaOValido_ESincronizaNoServidor()
        {
            using (var d = new Dispositivo())
            {
                d.Configurar();
                d.Entrar("ADMIN", "123");

                // The name is empty but the CPF is valid, so the save must be refused on the name
                // alone and the form stays open.
                Cadastrar(d, "", "12345678909");
                Assert.IsType<ActCadCliente>(d.Host.Atividade);
                d.Host.Tocar("btnCalendar");
                d.Ocioso();
                // btnCalendar opens the last dialog in the list. DatePicker.MinDate counts
                // milliseconds from the Unix epoch, so the right-hand side is a negative number.
                // The check passes only if the picker reaches back at least that far.
                var picker = ((DatePickerDialog)d.Host.Dialogos[d.Host.Dialogos.Count - 1]).DatePicker;
                Assert.True(picker.MinDate <= (long)(new System.DateTime(1950, 1, 1) - new System.DateTime(1970, 1, 1)).TotalMilliseconds);
                // Cancelar closes the picker without a date, leaving the form as it was for the
                // typing that follows.
                d.Host.Botao("Cancelar");
                d.Host.Digitar("txtNome", "Ana Souza");
                d.Host.Digitar("txtCpfCnpj", "12345678900");
                d.Host.Tocar("btnGravarMesa");
                d.Ocioso();
                Assert.Equal("CPF Inválido.", d.Mensagem());
                d.Host.Botao("OK");
                // Select takes a column and a value already written as a quoted SQL literal. Names
                // are stored in upper case, so the search uses the upper-case form of the typed
                // name.
                Assert.Null(new PessoaDTO().Select("Nome", "'ANA SOUZA'"));

                // Only the CPF is typed again; the name typed before the refused save is still in
                // the form.
                d.Host.Digitar("txtCpfCnpj", "12345678909");
                d.Host.Tocar("btnGravarMesa");
                d.Ocioso();
                Assert.IsType<ActInicioPDV>(d.Host.Atividade);
                Pessoas ana = new PessoaDTO().Select("Nome", "'ANA SOUZA'");
                // Before a sync the new row carries INSERT_CLIENTE in CaminhoFoto; the check after
                // the sync shows the sync clears it.
                Assert.Equal("INSERT_CLIENTE", ana.CaminhoFoto);
                // No state or city was picked, so this is the city code the form saves by default.
                Assert.Equal(2927408, ana.CodigoIBGECidade);

                d.Host.Tocar("btnSincronizar");
                d.Ocioso();
                // The sync writes the uploaded clients into Pessoas.json in the server's data
                // folder; the client's name must be there.
                Assert.Contains("ANA SOUZA", File.ReadAllText(Path.Combine(d.Dados, "Pessoas.json")));
                Assert.Null(new PessoaDTO().Select("Nome", "'ANA SOUZA'").CaminhoFoto);
            }
        }

        /// <summary>A shoe store offers every state; the cities follow the state chosen.</summary>
        [Fact]
        public void NovoCliente_DeOutroEstado_GravaUmaCidadeDoEstado()
        {
            // Loja rewrites TipoPDV in getConfig.json before the server starts, so the first sync
            // during Configurar reads store type 4.
            using (var d = new Dispositivo(dados => Dispositivo.Loja(dados, 4)))
            {
                d.Configurar();
                d.Entrar("ADMIN", "123");
                d.Host.Tocar("NOVO CLIENTE");
                d.Ocioso();
                d.Host.Digitar("txtNome", "Paulo Dias");
                d.Host.Escolher("spUF", "SP");
                // Ocioso follows the state choice because the city list is reloaded for that state
                // before Campinas can be picked.
                d.Ocioso();
                d.Host.Escolher("spCidade", "Campinas");
                d.Host.Tocar("btnGravarMesa");
                d.Ocioso();
                // The saved code is the picked city's and not the default checked in the test
                // above.
                Assert.Equal(3509502, new PessoaDTO().Select("Nome", "'PAULO DIAS'").CodigoIBGECidade);
            }
        }

        [Fact]
        public void Localizar_NovoPedidoLevaAVenda_CrediarioAoMenuDoCliente()
        {
            using (var d = new Dispositivo())
            {
                d.Configurar();
                d.Entrar("ADMIN", "123");

                // LocalizarCliente taps the tile, types the search text, taps the row with the
                // full name and returns the screen that opens.
                Activity venda = d.LocalizarCliente("NOVO PEDIDO", "Maria", "MARIA DA SILVA");
                Assert.IsType<ActVendas>(venda);
                // The sale screen receives the order as JSON in the jsonItem extra. The client
                // picked in the search, code 3, must be its destination.
                var pedido = JsonConvert.DeserializeObject<Entidades.Complex.Pedido>(venda.Intent.GetStringExtra("jsonItem"));
                Assert.Equal(3, pedido.cab.CodPessoaDestina);
                Assert.Equal("MARIA DA SILVA", pedido.cliente.Nome);
                // activityOrigem is static state on Pedido, set by the tile the search was opened
                // from.
                Assert.Equal(Pedido.ActivityOrigem.NovaVendaPDVNormal, Pedido.activityOrigem);

                // Going back returns to the PDV home so the second tile can be tapped.
                d.Host.Voltar();
                d.Ocioso();
                // The search text is lower case while the stored name is upper case, so this finds
                // the client only if the search ignores case.
                Activity menu = d.LocalizarCliente("CREDIÁRIO", "joao", "JOAO SANTOS");
                Assert.IsType<ActMenuCrediario>(menu);
                // The credit menu gets the client as JSON in the pessoaJson extra instead of an
                // order.
                Assert.Equal(4, JsonConvert.DeserializeObject<Pessoas>(menu.Intent.GetStringExtra("pessoaJson")).Codigo);
            }
        }

        [Fact]
        public void Alterar_PressionarNaBusca_GravaSemPerderOResto_VaiAVenda_ESincronizaNoServidor()
        {
            using (var d = new Dispositivo())
            {
                d.Configurar();
                d.Entrar("ADMIN", "123");

                // With pressionar set, the long press on the row opens the edit form instead of
                // the sale.
                Assert.IsType<ActCadCliente>(d.LocalizarCliente("NOVO PEDIDO", "Maria", "MARIA DA SILVA", true));
                // Only address, reference point and CEP are typed; every other field must keep
                // what was loaded.
                d.Host.Digitar("txtEnderecoCad", "Rua Nova");
                d.Host.Digitar("txtpontoRef", "PERTO DA PRACA");
                d.Host.Digitar("txtCep", "40150000");
                d.Host.Tocar("btnGravarMesa");
                d.Ocioso();
                Assert.IsType<ActVendas>(d.Host.Atividade);
                // The address is saved in upper case, and the sale that opens already carries the
                // edited client.
                Assert.Equal("RUA NOVA", JsonConvert.DeserializeObject<Entidades.Complex.Pedido>(d.Host.Atividade.Intent.GetStringExtra("jsonItem")).cliente.Endereco);
                // Select with an empty column and value reads the row by its code, 3. The birth
                // date, credit limit and family must survive a save that never showed them.
                Pessoas maria = new PessoaDTO().Select("", "", 3);
                Assert.Equal(new System.DateTime(1985, 3, 15), maria.DataNasc);
                Assert.Equal(500m, maria.LimiteCredito);
                Assert.Equal(2, maria.CodFamilia);
                Assert.Equal("40150000", maria.CEP);
                Assert.Equal("PERTO DA PRACA", maria.PontoReferencia);

                // Back from the sale to the PDV home, where the sync button is.
                d.Host.Voltar();
                d.Ocioso();
                d.Host.Tocar("btnSincronizar");
                d.Ocioso();
                Assert.Contains("RUA NOVA", File.ReadAllText(Path.Combine(d.Dados, "Pessoas.json")));
                // After the sync the local row still holds the edited address, so the download
                // does not bring back the old one.
                Assert.Equal("RUA NOVA", new PessoaDTO().Select("", "", 3).Endereco);
            }
        }
    }
}
