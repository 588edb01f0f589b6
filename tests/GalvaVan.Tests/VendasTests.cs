/*
 * Drives PDV sales from the PDV home: adding and changing items, finishing with a payment, the
 * in-progress counter and the product search. Each test calls Iniciar, which configures and logs
 * in. Sales are then built through helpers that type into ActVendas and wait for idle. An order in
 * progress is kept as a file in the Pedidos folder, and finishing a sale deletes that file and
 * writes the sale and its titles to the local database. The server's crediário file is expected to
 * stay empty.
 */
using System.IO;
using System.Linq;
using DTO;
using GalvaVan.Localiza;
using Xunit;

namespace GalvaVan.Tests
{
    /// <summary>
    /// The PDV sale, the orders in progress and the product search, from the PDV home, run in the
    /// device with the server stand-in (a PDV store, which sends nothing to the server).
    /// </summary>
    public class VendasTests
    {
        /// <summary>
        /// Every test starts here: the first start and sync, then the login that opens the PDV
        /// home.
        /// </summary>
        private static void Iniciar(Dispositivo d)
        {
            d.Configurar();
            d.Entrar("ADMIN", "123");
        }

        private static void NovaVenda(Dispositivo d, string cliente)
        {
            // The customer is searched by the first word of the name in lower case, for example
            // "maria", and then chosen by the full name.
            Assert.IsType<ActVendas>(d.LocalizarCliente("NOVO PEDIDO", cliente.Split(' ')[0].ToLower(), cliente));
        }

        private static void Adicionar(Dispositivo d, string codigo, string qtd)
        {
            // The quantity is typed before the add button, so each item is added with its own
            // quantity.
            d.Host.Digitar("txtCodProduto", codigo);
            d.Host.Digitar("txtQuantidade", qtd);
            d.Host.Tocar("btnAddItem");
            d.Ocioso();
        }

        /// <summary>
        /// Tapping an item opens the quantity editor. The new value is typed in txtValor and
        /// confirmed.
        /// </summary>
        private static void MudarQuantidade(Dispositivo d, string produto, string qtd)
        {
            d.Host.Tocar(produto);
            d.Ocioso();
            d.Host.Digitar("txtValor", qtd);
            d.Host.Tocar("btnConfirmar");
            d.Ocioso();
        }

        /// <summary>
        /// Picks the payment and plan, confirms, and checks the message. The default is the success
        /// text, and a refusal can be passed instead.
        /// </summary>
        internal static void Finalizar(Dispositivo d, string formaPgto, string parcelamento, string mensagem = "Venda finalizada.")
        {
            d.Host.Tocar("btnFinalizar");
            d.Ocioso();
            d.Host.Escolher("spFormaPgto", formaPgto);
            d.Host.Escolher("cboParcelamento", parcelamento);
            d.Host.Tocar("btnConfirmar");
            d.Ocioso();
            Assert.Equal(mensagem, d.Mensagem());
            d.Host.Botao("OK");
        }

        private static string[] Pedidos()
        {
            // Each order in progress is one file in this folder.
            return Directory.GetFiles("/sdcard/VirtualStore/Pedidos");
        }

        [Fact]
        public void Venda_DoisProdutos_MudaQuantidade_FinalizaNoCrediario()
        {
            using (var d = new Dispositivo())
            {
                Iniciar(d);
                NovaVenda(d, "MARIA DA SILVA");
                Adicionar(d, "1", "1");
                // The 3 typed here is used for the product picked from the search. 3 × 5,00 plus 2
                // × 15,00 gives the 45,00 below.
                d.Host.Digitar("txtQuantidade", "3");
                d.Host.Tocar("PESQUISAR PRODUTO");
                d.Ocioso();
                d.Host.Digitar("txtBuscaProd", "refri");
                d.Host.Tocar("btnPesqNomeProd");
                d.Ocioso();
                d.Host.Tocar("REFRIGERANTE LATA 350ML");
                d.Ocioso();
                Assert.IsType<ActVendas>(d.Host.Atividade);
                MudarQuantidade(d, "X-BURGUER", "2");

                Assert.NotNull(d.Host.AcharView("30,00"));
                Assert.Equal("45,00", d.Texto("txtSubTotal"));
                Assert.Equal("45,00", d.Texto("txtTotal"));
                // An unfinished sale is held as a single order file.
                Assert.Single(Pedidos());
                // A decimal quantity is accepted: 1,5 × 15,00 = 22,50, and 22,50 + 15,00 = 37,50.
                MudarQuantidade(d, "X-BURGUER", "1,5");
                Assert.Equal("37,50", d.Texto("txtTotal"));

                MudarQuantidade(d, "X-BURGUER", "40");   // 615,00: over MARIA's credit limit of 500
                Finalizar(d, "CREDIARIO", "30/60/90", "Limite de crédito excedido.");
                MudarQuantidade(d, "X-BURGUER", "2");
                // Back at 2 X-BURGUER the total is 45,00, so three instalments of 15 each.
                Finalizar(d, "CREDIARIO", "30/60/90");
                // Finishing deletes the order file, and the counter of orders in progress drops to
                // zero.
                Assert.Empty(Pedidos());
                Assert.Equal(0, new VendasCabDTO().obterQtdPedidosAndamento());
                var titulos = new CrediarioDTO().carregaTitulos(3).Where(l => l.CodigoCab == 1).ToList();
                Assert.Equal(new[] { 15m, 15m, 15m }, titulos.Select(l => l.TotalTitulo));
                // The plan chosen at checkout is stored on the sale header.
                Assert.Equal(65, new VendasCabDTO().Select(1, 1).CodigoParcelamento);
                // The PDV store leaves the server's crediário file empty.
                Assert.Equal("[]", File.ReadAllText(Path.Combine(d.Dados, "Vendasz_Crediario.json")).Trim());
            }
        }

        [Fact]
        public void InicioPDV_ContaOPedidoDeixadoEmAndamento_NaoAVendaFinalizada()
        {
            using (var d = new Dispositivo())
            {
                Iniciar(d);
                // The counter reads "00" before any order exists.
                Assert.NotNull(d.Host.AcharView("00"));

                NovaVenda(d, "JOAO SANTOS");
                Adicionar(d, "2", "1");
                // Leaving a sale unfinished keeps it in progress, so the home counts "01".
                d.Host.Voltar();
                d.Ocioso();
                Assert.IsType<ActInicioPDV>(d.Host.Atividade);
                Assert.NotNull(d.Host.AcharView("01"));

                NovaVenda(d, "MARIA DA SILVA");
                Adicionar(d, "102", "2");
                Finalizar(d, "DINHEIRO", "0");
                d.Host.Voltar();
                d.Ocioso();
                // A finished sale is not counted, so the count stays "01".
                Assert.NotNull(d.Host.AcharView("01"));
            }
        }

        [Fact]
        public void PedidoEmAndamento_ReabreComSeusItens_EFinaliza()
        {
            using (var d = new Dispositivo())
            {
                Iniciar(d);
                NovaVenda(d, "JOAO SANTOS");
                Adicionar(d, "1", "1");
                Adicionar(d, "102", "1");
                // Four waters at 3,00 give the 12,00 line, and 12,00 + 15,00 = 27,00.
                MudarQuantidade(d, "AGUA MINERAL 500ML", "4");
                d.Host.Voltar();
                d.Ocioso();

                d.Host.Tocar("PEDIDOS EM ANDAMENTO");
                d.Ocioso();
                d.Host.Tocar("JOAO SANTOS");
                d.Ocioso();
                Assert.IsType<ActVendas>(d.Host.Atividade);
                Assert.Equal("JOAO SANTOS", d.Texto("tvNomeCliente"));
                Assert.NotNull(d.Host.AcharView("X-BURGUER"));
                Assert.NotNull(d.Host.AcharView("12,00"));
                Assert.Equal("27,00", d.Texto("txtTotal"));

                Finalizar(d, "DINHEIRO", "0");
                d.Host.Voltar();
                d.Ocioso();
                // After finishing, back leads to the in-progress list, where the finished order is
                // gone, and then to the home at "00".
                Assert.IsType<ActDeliverys>(d.Host.Atividade);
                Assert.Null(d.Host.AcharView("JOAO SANTOS"));
                d.Host.Voltar();
                d.Ocioso();
                Assert.NotNull(d.Host.AcharView("00"));
            }
        }

        [Fact]
        public void Produtos_PorNomeEPorCodigo_CodigoInexistente_EstoqueSemOsPedidosEmAndamento()
        {
            using (var d = new Dispositivo())
            {
                Iniciar(d);
                NovaVenda(d, "JOAO SANTOS");
                // Two X-BURGUER are left in an order in progress before the sync.
                Adicionar(d, "1", "2");
                d.Host.Voltar();
                d.Ocioso();
                d.Host.Tocar("btnSincronizar");
                d.Ocioso();

                d.Host.Tocar("PRODUTOS");
                d.Ocioso();
                Assert.IsType<actLocalizaProduto>(d.Host.Atividade);
                d.Host.Digitar("txtBuscaProd", "burguer");
                d.Host.Tocar("btnPesqNomeProd");
                d.Ocioso();
                Assert.NotNull(d.Host.AcharView("X-BURGUER"));
                // The search row shows the X-BURGUER stock as 48, while two X-BURGUER are held by
                // the order in progress.
                Assert.NotNull(d.Host.AcharView("48"));
                d.Host.Tocar("X-BURGUER");
                d.Ocioso();
                // Picking a product from the home's search stays on the search screen and opens no
                // sale.
                Assert.IsType<actLocalizaProduto>(d.Host.Atividade);

                // A search by code shows only the matching product and drops the earlier results.
                d.Host.Digitar("txtBuscaProd", "101");
                d.Host.Tocar("btnPesCodigo");
                d.Ocioso();
                Assert.NotNull(d.Host.AcharView("REFRIGERANTE LATA 350ML"));
                Assert.Null(d.Host.AcharView("X-BURGUER"));

                // A code with no product shows the not-found message.
                d.Host.Digitar("txtBuscaProd", "999");
                d.Host.Tocar("btnPesCodigo");
                d.Ocioso();
                Assert.Equal("Produto não localizado", d.Mensagem());
            }
        }
    }
}
