/*
 * The tests run the restaurant side of the app in the device. Loja picks the store type before the
 * server starts: type 7 opens the restaurant home after login, and type 3 opens the agenda.
 * Screens are driven by view id or visible text through Tocar. The touch-order grid is read
 * through NoPedido, which finds a product's row and returns one of its cells, and TocarNoPedido
 * taps that cell. Once an order is finished, NoServidor reads the rows the server stored, one JSON
 * file per entity, and the tests check header, items, prices and the change text from them.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Views;
using Android.Widget;
using Entidades;
using GalvaVan.Activitys.Dellivery;
using Newtonsoft.Json;
using Xunit;

namespace GalvaVan.Tests
{
    /// <summary>
    /// Touch ordering: the restaurant home, the agenda and a delivery order sent to the server
    /// stand-in, run in the device.
    /// </summary>
    public class GraficaTests
    {
        /// <summary>
        /// Each tap is followed by Ocioso, which waits for the app to settle and fails on any error
        /// the host recorded.
        /// </summary>
        private static void Tocar(Dispositivo d, string idOuTexto)
        {
            d.Host.Tocar(idOuTexto);
            d.Ocioso();
        }

        /// <summary>
        /// The cell of column col in the row of the order grid that shows the product's name.
        /// </summary>
        private static View NoPedido(Dispositivo d, string produto, int col)
        {
            // The grid is read inside Host.Executar, in the same way Texto reads a view.
            return d.Host.Executar(() =>
            {
                var grid = (ViewGroup)d.Host.AcharView("gridTotal");
                for (int r = 0; r < grid.ChildCount; r++)
                {
                    // Image cells are wrapped in a LinearLayout.
                    var linha = (ViewGroup)grid.GetChildAt(r);
                    var celulas = Enumerable.Range(0, linha.ChildCount).Select(linha.GetChildAt)
                        .Select(v => v is LinearLayout ? ((LinearLayout)v).GetChildAt(0) : v).ToList();
                    // A row matches when one of its text cells shows the product's name. The cell
                    // returned is the one whose Tag ends with the column marker; if no row
                    // matches, the result is null.
                    if (celulas.Any(v => (v as TextView)?.Text == produto))
                        return celulas.First(v => v.Tag.ToString().EndsWith(";col:" + col));
                }
                return null;
            });
        }

        private static void TocarNoPedido(Dispositivo d, string produto, int col)
        {
            d.Host.Tocar(NoPedido(d, produto, col));
            d.Ocioso();
        }

        private static List<T> NoServidor<T>(Dispositivo d)
        {
            // The server keeps each entity in a file named after the type, such as VendasCab.json,
            // holding a JSON list.
            return JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(Path.Combine(d.Dados, typeof(T).Name + ".json")));
        }

        /// <summary>
        /// A new delivery from the restaurant home: the client search, then MARIA DA SILVA.
        /// </summary>
        private static void NovoDelivery(Dispositivo d)
        {
            Assert.IsType<ActGrafica>(d.LocalizarCliente("imgPesquisarCliente", "MARIA", "MARIA DA SILVA"));
        }

        [Fact]
        public void InicioRestaurante_CadaBlocoAbreSuaTela()
        {
            // Store type 7 makes the login open the restaurant home.
            using (var d = new Dispositivo(dados => Dispositivo.Loja(dados, 7)))
            {
                d.Configurar();
                d.Entrar("ADMIN", "123");
                Assert.IsType<ActInicioRestaurante>(d.Host.Atividade);
                Assert.Equal("ADMIN", d.Texto("tvNomeTitulo"));

                Tocar(d, "imagemMesa");
                Assert.IsType<ActMesa>(d.Host.Atividade);
                // Tables and kitchen open the same screen; the Aberto extra, true here and false
                // below, is what tells them apart.
                Assert.True(d.Host.Atividade.Intent.GetBooleanExtra("Aberto", false));
                d.Host.Voltar();
                Tocar(d, "imgCozinha");
                Assert.False(d.Host.Atividade.Intent.GetBooleanExtra("Aberto", true));
                d.Host.Voltar();
                Tocar(d, "imgDelivery");
                Assert.IsType<ActDeliverys>(d.Host.Atividade);
                d.Host.Voltar();
                Tocar(d, "imgBalcao");
                Assert.True(d.Host.Atividade.Intent.GetBooleanExtra("VerPedidos", false));
                d.Host.Voltar();
                Tocar(d, "imgMesaFechada");
                Assert.IsType<ActGrafica>(d.Host.Atividade);
                // The closed-table tile opens the order screen directly, with a counter order in
                // jsonItem.
                Assert.Contains("BALCAO", d.Host.Atividade.Intent.GetStringExtra("jsonItem"));
                d.Host.Voltar();
                Tocar(d, "imgPesquisarCliente");
                Assert.IsType<Localiza.actLocalizaCliente>(d.Host.Atividade);
                // Opening the client search from here sets the static origin to a new delivery.
                Assert.Equal(Pedido.ActivityOrigem.NovoDelivery, Pedido.activityOrigem);
                d.Host.Voltar();
                Tocar(d, "imgPedidosCozinha");
                Assert.IsType<Activitys.Cozinha.ActCozinha>(d.Host.Atividade);
                // Only one screen is left in the stack, so the kitchen orders screen replaces the
                // home instead of opening on top of it.
                Assert.Single(d.Host.Pilha);
            }
        }

        [Fact]
        public void Agenda_ListaOsHorarios_ELinhaAbreOPedidoDaMesa()
        {
            // Store type 3 makes the login open the agenda.
            using (var d = new Dispositivo(dados => Dispositivo.Loja(dados, 3)))
            {
                d.Configurar();
                d.Entrar("ADMIN", "123");
                Assert.IsType<ActAgendamentos>(d.Host.Atividade);
                Assert.NotNull(d.Host.AcharView("14:00"));
                Assert.NotNull(d.Host.AcharView("Atendendo"));
                // Tapping the HORARIO column header must leave the rows tappable for the next
                // step.
                Tocar(d, "HORARIO");

                Tocar(d, "JOAO SANTOS");
                Assert.IsType<ActGrafica>(d.Host.Atividade);
                Assert.Equal("2", d.Texto("MesaCodigoPessoa"));
                // An order opened from the agenda shows the client code 2 and hides the payment
                // button.
                Assert.Equal(ViewStates.Invisible, d.Host.AcharView("btnFormaPgto").Visibility);
            }
        }

        [Fact]
        public void Delivery_PedidoCompleto_CabecalhoEItensChegamAoServidor()
        {
            using (var d = new Dispositivo(dados => Dispositivo.Loja(dados, 7)))
            {
                d.Configurar();
                d.Entrar("ADMIN", "123");
                NovoDelivery(d);

                Tocar(d, "LANCHES");
                Tocar(d, "X-BURGUER");
                Tocar(d, "X-SALADA");
                // Column 1 of a grid row opens the observation screen for that line.
                TocarNoPedido(d, "X-BURGUER", 1);
                Assert.IsType<ActObsDelivery>(d.Host.Atividade);
                d.Host.Digitar("txtOBS", "SEM CEBOLA");
                Tocar(d, "btnGravarObs");

                Tocar(d, "PIZZA");
                Assert.IsType<ActMontaPizza>(d.Host.Atividade);
                // Size first, then two flavors, each a separate tap.
                Tocar(d, "BROTINHO");
                Tocar(d, "CALABRESA");
                Tocar(d, "MUSSARELA");
                Tocar(d, "btnConcluir");

                Tocar(d, "SORVETE");
                Tocar(d, "SORVETE COPO 300ML");
                Assert.IsType<ActSorvetes>(d.Host.Atividade);
                Tocar(d, "CHOCOLATE");
                Tocar(d, "CARAMELO");
                Tocar(d, "btnConcluir");

                // Product 102 is added by typing its code instead of browsing a category.
                Tocar(d, "btnPesCodigo");
                d.Host.Digitar("txtIdentificador", "102");
                Tocar(d, "btnPesquisar");

                Tocar(d, "SELF-SERVICE");
                Tocar(d, "REFEICAO SELF-SERVICE KG");
                // pesoRB makes the typed 0,5 a weight, which becomes the item's quantity checked
                // below.
                Tocar(d, "pesoRB");
                d.Host.Digitar("txtValor", "0,5");
                Tocar(d, "btnConfirmar");

                // X-SALADA from 17,00 up to 20,00, then down to 15,00.
                TocarNoPedido(d, "X-SALADA", 3);
                d.Host.Digitar("txtValor", "20");
                Tocar(d, "btnConfirmar");
                TocarNoPedido(d, "X-SALADA", 3);
                d.Host.Digitar("txtValor", "15");
                Tocar(d, "btnConfirmar");
                // Column 4 shows the line total, formatted with N2 in the current culture.
                Assert.Equal(15m.ToString("N2"), ((TextView)NoPedido(d, "X-SALADA", 4)).Text);

                Tocar(d, "btnFormaPgto");
                d.Host.Escolher("cboFormasPgto", "DINHEIRO");
                d.Host.Digitar("txtValorRecebido", "100");
                Tocar(d, "btnGravar");

                Tocar(d, "btnConcluir");
                Assert.IsType<ActInicioRestaurante>(d.Host.Atividade);

                VendasCab cab = NoServidor<VendasCab>(d).Single();
                Assert.Equal(3, cab.CodPessoaDestina);
                // The change is 100 received minus the 89,95 total, giving 10,05, and it is
                // written into the header's OBS.
                Assert.Equal(string.Format("DELIVERY DINHEIRO TROCO PARA {0:N2} TROCO {1:N2};", 100m, 10.05m), cab.OBS);
                List<VendasDet> itens = NoServidor<VendasDet>(d);
                Assert.All(itens, l => Assert.Equal(cab.Codigo, l.CodigoCab));
                // Every line added above reaches the server under the header's code, one product
                // code per line, pizza and ice-cream parts included.
                Assert.Equal(new[] { 1, 2, 102, 201, 211, 212, 301, 311, 321, 401 }, itens.Select(l => l.CodigoProduto).OrderBy(c => c));
                Assert.Equal("SEM CEBOLA", itens.Single(l => l.CodigoProduto == 1).OBS);
                Assert.Equal(15m, itens.Single(l => l.CodigoProduto == 2).TotalItem);
                Assert.Equal(0.5m, itens.Single(l => l.CodigoProduto == 401).QtdCom);
                // Only lines with TipoSaida V are summed; they give the 89,95 the change was
                // computed from.
                Assert.Equal(89.95m, itens.Where(l => l.TipoSaida == "V").Sum(l => l.TotalItem));
            }
        }

        [Fact]
        public void Delivery_PesadoSemPreco_PeloTotalEntraNoPedido()
        {
            using (var d = new Dispositivo(dados =>
            {
                Dispositivo.Loja(dados, 7);
                string precos = Path.Combine(dados, "ProdutosTBPrecoDet.json");
                // Before the server starts, the price of product 401 is set to zero in the
                // server's data.
                File.WriteAllText(precos, File.ReadAllText(precos).Replace("\"CodigoProduto\": 401, \"Valor\": 49.9", "\"CodigoProduto\": 401, \"Valor\": 0.0"));
            }))
            {
                d.Configurar();
                d.Entrar("ADMIN", "123");
                NovoDelivery(d);

                Tocar(d, "SELF-SERVICE");
                Tocar(d, "REFEICAO SELF-SERVICE KG");
                // pesoRB is not chosen here, so the 10 is typed as the amount. With a zero price
                // the line still enters the order, showing 0,00.
                d.Host.Digitar("txtValor", "10");
                Tocar(d, "btnConfirmar");
                Assert.Equal(0m.ToString("N2"), ((TextView)NoPedido(d, "REFEICAO SELF-SERVICE KG", 4)).Text);
            }
        }

        [Fact]
        public void Delivery_VendedorNaoAlteraPreco_ECodigoInexistenteAvisa()
        {
            using (var d = new Dispositivo(dados => Dispositivo.Loja(dados, 7)))
            {
                d.Configurar();
                // The VENDEDOR user is checked below for what it is not offered on the order
                // lines.
                d.Entrar("VENDEDOR", "456");
                NovoDelivery(d);

                Tocar(d, "btnPesCodigo");
                d.Host.Digitar("txtIdentificador", "999");
                Tocar(d, "btnPesquisar");
                // An unknown code shows this message instead of adding a line.
                Assert.Equal("Produto não localizado", d.Mensagem());
                d.Host.Botao("OK");

                Tocar(d, "btnPesCodigo");
                d.Host.Digitar("txtIdentificador", "1");
                Tocar(d, "btnPesquisar");
                TocarNoPedido(d, "X-BURGUER", 3);
                // For this user, tapping the price column opens no popup.
                Assert.Empty(d.Host.Popups);
                TocarNoPedido(d, "X-BURGUER", 1);
                // The observation screen still opens, but its new-price field is hidden.
                Assert.Equal(ViewStates.Gone, d.Host.AcharView("txtNovoValor").Visibility);
            }
        }
    }
}
