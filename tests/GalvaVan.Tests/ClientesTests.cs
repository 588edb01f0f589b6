using System.IO;
using Android.App;
using DTO;
using Entidades;
using GalvaVan.Localiza;
using Newtonsoft.Json;
using Xunit;

namespace GalvaVan.Tests
{
    /// <summary>
    /// Registering a client from the PDV home and finding it from NOVO PEDIDO and CREDIÁRIO.
    /// </summary>
    public class ClientesTests
    {
        private static void Cadastrar(Dispositivo d, string nome, string cpf)
        {
            d.Host.Tocar("NOVO CLIENTE");
            d.Ocioso();
            d.Host.Digitar("txtNome", nome);
            d.Host.Digitar("txtCpfCnpj", cpf);
            d.Host.Tocar("btnGravarMesa");
            d.Ocioso();
        }

        private static Activity Localizar(Dispositivo d, string tile, string busca, string nome)
        {
            d.Host.Tocar(tile);
            d.Ocioso();
            Assert.IsType<actLocalizaCliente>(d.Host.Atividade);
            d.Host.Digitar("txtCriterioPesquisa", busca);
            d.Host.Tocar("btnLocalizarCliente");
            d.Ocioso();
            d.Host.Tocar(nome);
            d.Host.AguardarOcioso();
            return d.Host.Atividade;
        }

        [Fact]
        public void NovoCliente_RecusaNomeVazioECpfInvalido_GravaOValido_ESincronizaNoServidor()
        {
            using (var d = new Dispositivo())
            {
                d.Configurar();
                d.Entrar("ADMIN", "123");

                Cadastrar(d, "", "12345678909");
                Assert.IsType<ActCadCliente>(d.Host.Atividade);
                d.Host.Digitar("txtNome", "Ana Souza");
                d.Host.Digitar("txtCpfCnpj", "12345678900");
                d.Host.Tocar("btnGravarMesa");
                d.Ocioso();
                Assert.Equal("CPF Inválido.", d.Mensagem());
                d.Host.Botao("OK");
                Assert.Null(new PessoaDTO().Select("Nome", "'ANA SOUZA'"));

                d.Host.Digitar("txtCpfCnpj", "12345678909");
                d.Host.Tocar("btnGravarMesa");
                d.Ocioso();
                Assert.IsType<ActInicioPDV>(d.Host.Atividade);
                Pessoas ana = new PessoaDTO().Select("Nome", "'ANA SOUZA'");
                Assert.Equal("INSERT_CLIENTE", ana.CaminhoFoto);
                Assert.Equal(2927408, ana.CodigoIBGECidade);

                d.Host.Tocar("btnSincronizar");
                d.Ocioso();
                Assert.Contains("ANA SOUZA", File.ReadAllText(Path.Combine(d.Dados, "Pessoas.json")));
                Assert.Null(new PessoaDTO().Select("Nome", "'ANA SOUZA'").CaminhoFoto);
            }
        }

        [Fact]
        public void Localizar_NovoPedidoLevaAVenda_CrediarioAoMenuDoCliente()
        {
            using (var d = new Dispositivo())
            {
                d.Configurar();
                d.Entrar("ADMIN", "123");

                Activity venda = Localizar(d, "NOVO PEDIDO", "Maria", "MARIA DA SILVA");
                Assert.IsType<ActVendas>(venda);
                var pedido = JsonConvert.DeserializeObject<Entidades.Complex.Pedido>(venda.Intent.GetStringExtra("jsonItem"));
                Assert.Equal(3, pedido.cab.CodPessoaDestina);
                Assert.Equal("MARIA DA SILVA", pedido.cliente.Nome);
                Assert.Equal(Pedido.ActivityOrigem.NovaVendaPDVNormal, Pedido.activityOrigem);

                d.Host.Voltar();
                d.Ocioso();
                Activity menu = Localizar(d, "CREDIÁRIO", "joao", "JOAO SANTOS");
                Assert.IsType<ActMenuCrediario>(menu);
                Assert.Equal(4, JsonConvert.DeserializeObject<Pessoas>(menu.Intent.GetStringExtra("pessoaJson")).Codigo);
            }
        }
    }
}
