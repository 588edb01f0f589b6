using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Xunit;

namespace GalvaVan.Tests
{
    /// <summary>
    /// Printing over Bluetooth, from the buttons of the sale and table screens: the receipt's lines
    /// go through MainActivity (the paired printer) and SendActivity to the printer's file.
    /// </summary>
    public class ImpressaoTests
    {
        private static string Imprimir(Dispositivo d)
        {
            d.Host.Tocar("Impressora BT");
            d.Ocioso();
            return File.ReadAllText("/sdcard/VirtualStore/impressora.txt");
        }

        /// <summary>
        /// After a login: a sale for MARIA DA SILVA of the products (with the quantity typed, if
        /// given), finished with the payment and plan, then IMPRIMIR.
        /// </summary>
        private static void VenderEImprimir(Dispositivo d, string formaPgto, string parcelamento, string quantidade, params string[] produtos)
        {
            d.Configurar();
            d.Entrar("ADMIN", "123");
            d.LocalizarCliente("NOVO PEDIDO", "maria", "MARIA DA SILVA");
            foreach (var produto in produtos)
            {
                d.Host.Digitar("txtCodProduto", produto);
                if (quantidade != null)
                    d.Host.Digitar("txtQuantidade", quantidade);
                d.Host.Tocar("btnAddItem");
                d.Ocioso();
            }
            VendasTests.Finalizar(d, formaPgto, parcelamento);
            d.Host.Tocar("btnImprimir");
            d.Ocioso();
        }

        /// <summary>
        /// Prints the sale again with the printer busy (taking no line) until acao has run on the
        /// printing screen.
        /// </summary>
        private static void ImprimirComImpressoraOcupada(Dispositivo d, System.Action acao)
        {
            d.Host.Tocar("btnImprimir");
            d.Ocioso();
            d.Host.ImpressoraOcupada = true;
            d.Host.Tocar("Impressora BT");
            while (!(d.Host.Atividade is SendActivity))
                Thread.Sleep(10);
            acao();
            d.Host.ImpressoraOcupada = false;
            d.Ocioso();
            Assert.IsType<ActVendas>(d.Host.Atividade);
        }

        [Fact]
        public void CupomDeUmaVendaFinalizada_DeDoisProdutos()
        {
            using (var d = new Dispositivo())
            {
                VenderEImprimir(d, "CREDIARIO", "30/60/90", null, "1", "101");
                Assert.IsType<MainActivity>(d.Host.Atividade);
                d.Host.RespostaImpressora = "OK";
                string cupom = Imprimir(d);

                Assert.IsType<ActVendas>(d.Host.Atividade);
                Assert.DoesNotContain("Received", cupom);
                Assert.Contains("LOJA EXEMPLO", cupom);
                Assert.Contains("MARIA DA SILVA", cupom);
                Assert.Contains("Bairro: BARRA, SALVADOR", cupom);
                Assert.Contains("0      X-BURGUER                   1    15,00\r\n7894900REFRIGERANTE LATA 3         1     5,00\r\nQtd Itens:2", cupom);
                Assert.Contains("SUBTOTAL RS:        20,00", cupom);
                Assert.Contains("N. PEDIDO: 1\r\n", cupom);
                Assert.Contains("CREDIARIO    20,00\r\n", cupom);
                // 20,00 over three: the last instalment takes what the rounded shares leave.
                foreach (int mes in new[] { 1, 2, 3 })
                    Assert.Contains(System.DateTime.Today.AddMonths(mes).ToString("dd/MM/yyyy") + (mes < 3 ? "  -  6,67\r\n" : "  -  6,66\r\n"), cupom);
                Assert.EndsWith("OBRIGADO E VOLTE SEMPRE!\r\n - \r\n - \r\n - \r\n - \r\n - \r\n", cupom);

                // A sale with an electronic note prints the note's number.
                new DTO.AcessoDados.mySQLite().myExecute("UPDATE VendasCab SET tipoNotaE='65', NumeroNotaE=321 WHERE Codigo=1");
                Assert.Equal("321", new DTO.PedidoDTO().dadosImpressaoCupom(1).NumeroNota);
            }
        }

        /// <summary>
        /// A cash sale of 10.005,00 prints its payment whole. Printed again: a pause and resume of
        /// the printing screen prints it once, and back stops it.
        /// </summary>
        [Fact]
        public void CupomADinheiroDeDezMil_PausaEVoltaNaImpressao()
        {
            using (var d = new Dispositivo())
            {
                VenderEImprimir(d, "DINHEIRO", "0", "667", "1");
                Assert.Contains(" DINHEIRO 10.005,00\r\n", Imprimir(d));

                // Another screen over the printing one, then back to it.
                ImprimirComImpressoraOcupada(d, () => { d.Host.Iniciar(typeof(Activity)); d.Host.Voltar(); });
                ImprimirComImpressoraOcupada(d, d.Host.Voltar);
                Assert.Equal(2, Regex.Matches(File.ReadAllText("/sdcard/VirtualStore/impressora.txt"), "LOJA EXEMPLO").Count);
            }
        }

        /// <summary>The printer's answer ends (it closed the connection): the reading stops.</summary>
        [Fact]
        public void LeituraDaImpressora_ParaNoFimDaResposta()
        {
            var leitura = new ReadThread(new MemoryStream(Encoding.UTF8.GetBytes("OK")));
            string recebido = "";
            leitura.StreamRead += (s, e) => recebido += e.Data;
            Assert.True(Task.Run(() => leitura.Run()).Wait(5000));
            Assert.Equal("OK", recebido);
        }

        [Fact]
        public void PreContaDeUmaMesa()
        {
            // The tables' state is asked of the server each time.
            using (var d = RestauranteTests.Restaurante())
            {
                foreach (var toque in new[] { "imgCozinha", "MESA 1", "btnVerPedido", "LANCHES", "X-BURGUER", "X-SALADA", "btnConcluir" })
                {
                    d.Host.Tocar(toque);
                    d.Ocioso();
                }
                d.Host.Voltar();
                d.Ocioso();
                d.Host.Tocar("imagemMesa");
                d.Ocioso();
                d.Host.Tocar("MESA 1");
                d.Host.Tocar("btnPreConta");
                d.Ocioso();
                string preConta = Imprimir(d);

                Assert.IsType<ActMesa>(d.Host.Atividade);
                Assert.Contains("LOJA EXEMPLO", preConta);
                Assert.Contains("OPERADOR: ADMIN   N. PEDIDO: 1", preConta);
                Assert.Contains("X-BURGUER ", preConta);
                Assert.Contains("X-SALADA ", preConta);
                Assert.Contains("Qtd Itens:2", preConta);
                Assert.Contains("SUBTOTAL RS:        32,00", preConta);
            }
        }
    }
}
