using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Views;
using Entidades;
using GalvaVan.Activitys.Cozinha;
using Newtonsoft.Json;
using Xunit;

namespace GalvaVan.Tests
{
    /// <summary>
    /// The restaurant's tables, counter, kitchen and delivery list, from the restaurant home, with
    /// the orders on the server stand-in.
    /// </summary>
    public class RestauranteTests
    {
        /// <summary>
        /// A first start on a restaurant store, with the status of the tables online, then the login.
        /// </summary>
        internal static Dispositivo Restaurante()
        {
            // The device is built with a store-setup callback that marks the store as a
            // restaurant, and the login and restaurant tests reuse it.
            var d = new Dispositivo(dados => Dispositivo.Loja(dados, 7));
            // The app is started from its own assembly, and the first start opens the config
            // screen, where the server address and port are typed.
            d.Host.Iniciar(typeof(ActLogin).Assembly);
            d.Ocioso();
            d.Host.Digitar("txtIp", "127.0.0.1");
            d.Host.Digitar("txtPorta", d.Porta.ToString());
            // Switches on the tables' status option before saving, so the table lists are asked of
            // the server.
            d.Host.Tocar("chkAtualizarMesas");
            Tocar(d, "btnSalvarConfig");
            d.Entrar("ADMIN", "123");
            // A restaurant store must land on the restaurant home after login.
            Assert.IsType<ActInicioRestaurante>(d.Host.Atividade);
            return d;
        }

        /// <summary>
        /// Taps by view id or visible text, then waits until the app is idle. Every next check
        /// depends on the screen having settled first.
        /// </summary>
        private static void Tocar(Dispositivo d, string idOuTexto)
        {
            d.Host.Tocar(idOuTexto);
            d.Ocioso();
        }

        /// <summary>
        /// In ActGrafica: the products of a family, then the order is sent.
        /// </summary>
        private static void Pedir(Dispositivo d, string familia, params string[] produtos)
        {
            Assert.IsType<ActGrafica>(d.Host.Atividade);
            Tocar(d, familia);
            foreach (string p in produtos)
                Tocar(d, p);
            Tocar(d, "btnConcluir");
        }

        private static List<T> NoServidor<T>(Dispositivo d)
        {
            return JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(Path.Combine(d.Dados, typeof(T).Name + ".json")));
        }

        [Fact]
        public void Mesa_AbreComDoisItens_ApareceAberta_EReabertaPerdeUmEGanhaOutro()
        {
            using (var d = Restaurante())
            {
                Tocar(d, "imgCozinha");
                Tocar(d, "MESA 1");
                // A table with no order is reported closed before anything is ordered.
                Assert.Equal("MESA 1 FECHADA", d.Texto("tvStatusMesas"));
                Tocar(d, "btnVerPedido");
                Pedir(d, "LANCHES", "X-BURGUER", "X-SALADA");
                Assert.IsType<ActMesa>(d.Host.Atividade);
                // Once its order is sent, MESA 1 no longer appears in this list, while MESA 2,
                // still without an order, does.
                Assert.Null(d.Host.AcharView("MESA 1"));
                Assert.NotNull(d.Host.AcharView("MESA 2"));

                d.Host.Voltar();
                Tocar(d, "imagemMesa");
                // The table list opened from imagemMesa shows MESA 1 but not MESA 2, which has no
                // order.
                Assert.Null(d.Host.AcharView("MESA 2"));
                Tocar(d, "MESA 1");
                Tocar(d, "btnVerPedido");
                Assert.NotNull(d.Host.AcharView("X-SALADA"));
                Tocar(d, "toDown24");   // the minus of the newest line, X-SALADA
                Assert.Null(d.Host.AcharView("X-SALADA"));
                Pedir(d, "BEBIDAS", "AGUA MINERAL 500ML");

                // Reopening and reordering keeps a single header on the server, with cupom number
                // 1.
                VendasCab cab = NoServidor<VendasCab>(d).Single();
                Assert.Equal(1, cab.NumeroCupom);
                List<VendasDet> itens = NoServidor<VendasDet>(d).Where(l => l.CodigoCab == cab.Codigo).ToList();
                // After the removal, only X-BURGUER (code 1) and the water (code 102) remain.
                Assert.Equal(new[] { 1, 102 }, itens.Select(l => l.CodigoProduto).OrderBy(c => c));
                // The two remaining items keep distinct sequence numbers.
                Assert.Equal(2, itens.Select(l => l.SeqItem).Distinct().Count());
            }
        }

        [Fact]
        public void Balcao_PedidoNovo_ApareceNaListaEAbre()
        {
            using (var d = Restaurante())
            {
                // An order started from imgMesaFechada returns to the restaurant home once sent.
                Tocar(d, "imgMesaFechada");
                Pedir(d, "LANCHES", "COMBO LANCHE");
                Assert.IsType<ActInicioRestaurante>(d.Host.Atividade);

                Tocar(d, "imgBalcao");
                Assert.IsType<ActBalcao>(d.Host.Atividade);
                // The counter order appears under CONSUMIDOR FINAL and opens back into ActGrafica
                // with its item.
                Tocar(d, "CONSUMIDOR FINAL");
                Assert.IsType<ActGrafica>(d.Host.Atividade);
                Assert.NotNull(d.Host.AcharView("COMBO LANCHE"));
                // The order is marked as a counter sale on the server.
                Assert.Equal("BALCAO", NoServidor<VendasCab>(d).Single().OBS);
            }
        }

        [Fact]
        public void Cozinha_MostraOsItensDaMesaEDoBalcao_EMarcaUmPronto()
        {
            using (var d = Restaurante())
            {
                Tocar(d, "imgCozinha");
                Tocar(d, "MESA 2");
                Tocar(d, "btnVerPedido");
                // A product with options: the cup, then a flavour and a topping, which the kitchen
                // should list under it.
                Tocar(d, "SORVETE");
                Tocar(d, "SORVETE COPO 300ML");
                Tocar(d, "CHOCOLATE");
                Tocar(d, "CARAMELO");
                Tocar(d, "btnConcluir");
                Pedir(d, "LANCHES", "X-BURGUER");
                d.Host.Voltar();
                Tocar(d, "imgMesaFechada");
                Pedir(d, "LANCHES", "X-SALADA");

                Tocar(d, "imgPedidosCozinha");
                Assert.IsType<ActCozinha>(d.Host.Atividade);
                // The kitchen screen's dump is searched for quoted texts. This shows the table,
                // the counter order, the item and its labelled options all on one screen.
                string tela = d.Host.Tela();
                Assert.Contains("\"MESA 2\"", tela);
                Assert.Contains("\"BALCAO\"", tela);
                Assert.Contains("\"SORVETE COPO 300ML\"", tela);
                Assert.Contains("\"SABOR: CHOCOLATE\"", tela);
                Assert.Contains("\"COBERTURA: CARAMELO\"", tela);
                Assert.Contains("\"X-SALADA\"", tela);

                // Marking ready removes MESA 2's order from the queue and leaves the counter's
                // X-SALADA.
                Tocar(d, "btnCozinhaPreparoPronto");
                Assert.Null(d.Host.AcharView("MESA 2"));
                Assert.NotNull(d.Host.AcharView("X-SALADA"));

                Tocar(d, "btnCloseCozinha");
                Tocar(d, "imagePedidosProntos");
                Assert.NotNull(d.Host.AcharView("MESA 2"));
                Assert.Null(d.Host.AcharView("X-SALADA"));
                // The ready list shows only the finished order, and it hides the ready button.
                Assert.Equal(ViewStates.Gone, d.Host.AcharView("btnCozinhaPreparoPronto").Visibility);
            }
        }

        [Fact]
        public void Deliverys_ListaOsDeliverysDoServidor_EAbreUm()
        {
            using (var d = Restaurante())
            {
                // A delivery order is made for a customer found by search, next to a counter
                // order.
                Tocar(d, "imgPesquisarCliente");
                d.Host.Digitar("txtCriterioPesquisa", "MARIA");
                Tocar(d, "btnLocalizarCliente");
                Tocar(d, "MARIA DA SILVA");
                Pedir(d, "LANCHES", "X-BURGUER");
                Tocar(d, "imgMesaFechada");
                Pedir(d, "LANCHES", "X-SALADA");

                Tocar(d, "imgDelivery");
                Assert.IsType<ActDeliverys>(d.Host.Atividade);
                // The delivery list leaves out the counter's CONSUMIDOR FINAL and opens the
                // customer's order with its item.
                Assert.Null(d.Host.AcharView("CONSUMIDOR FINAL"));
                Tocar(d, "MARIA DA SILVA");
                Assert.IsType<ActGrafica>(d.Host.Atividade);
                Assert.NotNull(d.Host.AcharView("X-BURGUER"));
            }
        }
    }
}
