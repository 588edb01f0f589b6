/*
 * The tests open the credit menu of a seeded client through AbrirMenu, use the payment screen
 * through Pagar, and then read two stores directly. One is the paid total of each title in
 * Contas01VM, through TotalPago. The other is the payments waiting for upload, which
 * Vendasz_CrediarioDTO lists under SINCRONIZAR. From the assertions, the first title of sale 1001
 * starts at 50 paid with 100 still due, and its second title has 150 due. The title of sale 1002
 * is never listed as open.
 */
using System.IO;
using System.Linq;
using DTO;
using DTO.AcessoDados;
using Extensions;
using Newtonsoft.Json;
using Xunit;

namespace GalvaVan.Tests
{
    /// <summary>
    /// The client's credit: the menu, the titles, a payment of one title or of several, and the
    /// upload of the payments by the next sync.
    /// </summary>
    public class CrediarioTests
    {
        /// <summary>After a login: PDV home, CREDIÁRIO, search the client, pick it.</summary>
        private static void AbrirMenu(Dispositivo d, string nome)
        {
            d.Configurar();
            d.Entrar("ADMIN", "123");
            // The tile is found by its id here. The first word of the name is the search text, and
            // the full name picks the row.
            Assert.IsType<ActMenuCrediario>(d.LocalizarCliente("linCrediario", nome.Split(' ')[0], nome));
        }

        private static decimal TotalPago(int codigo)
        {
            // The true flag makes myExecute return a single value; @p0 is bound to the title code.
            // ToDecimalAndroid turns the raw value into a decimal.
            return new mySQLite().myExecute("SELECT TotalPago FROM Contas01VM WHERE Codigo=@p0", true, codigo).ToDecimalAndroid();
        }

        /// <summary>
        /// The default empty discount is still typed, so a value left in the field by an earlier
        /// payment is cleared.
        /// </summary>
        private static void Pagar(Dispositivo d, string valor, string desconto = "")
        {
            d.Host.Digitar("txtValorTotalP", valor);
            d.Host.Digitar("txtDesconto", desconto);
            d.Host.Tocar("butnGravarValorPgto");
            d.Ocioso();
        }

        [Fact]
        public void PagarParcelas_ListaOsAbertos_RecusaAcimaDoSaldo_EGravaOPagamento()
        {
            using (var d = new Dispositivo())
            {
                AbrirMenu(d, "MARIA DA SILVA");
                Assert.NotNull(d.Host.AcharView("MARIA DA SILVA"));

                d.Host.Tocar("PAGAR PARCELAS");
                d.Ocioso();
                Assert.IsType<ActListarTitulos>(d.Host.Atividade);
                Assert.NotNull(d.Host.AcharView("001001-1/2"));
                Assert.NotNull(d.Host.AcharView("001001-2/2"));
                // The title of sale 1002 has no balance left, so it is absent from the open list;
                // the next test finds it among the paid ones.
                Assert.Null(d.Host.AcharView("001002-1/1"));
                // Tapping the DATACOMPRA column header must leave the list working, because the
                // tap below still finds the title by its text.
                d.Host.Tocar("DATACOMPRA");
                d.Ocioso();

                d.Host.Tocar("001001-1/2");
                d.Ocioso();
                Assert.IsType<ActPagamento>(d.Host.Atividade);
                Assert.Equal("Pagar titulo", d.Texto("txtTitulo"));
                // The balance is shown with a decimal comma in the host's locale: 150 minus the 50
                // already paid.
                Assert.Equal("100,00", d.Texto("txtSaldoDevedorP"));

                // 120 is more than the 100 due, so the payment is refused and the title's paid
                // total stays at 50.
                Pagar(d, "120");
                Assert.Equal("Valor Pago não pode exceder o limite do Saldo Devedor.", d.Mensagem());
                d.Host.Botao("OK");
                Assert.Equal(50m, TotalPago(1));

                // 40 is accepted: 50 + 40 = 90, and exactly one payment row for sale 1001 waits
                // for upload with the 40 paid.
                Pagar(d, "40");
                Assert.IsType<ActMenuCrediario>(d.Host.Atividade);
                Assert.Equal(90m, TotalPago(1));
                var pg = new Vendasz_CrediarioDTO().SelectList("SINCRONIZAR").Single();
                Assert.Equal(1001, pg.CodigoCab);
                Assert.Equal(40m, pg.Valor);
            }
        }

        [Fact]
        public void MostrarPagamentos_ListaOsTitulosComPagamento()
        {
            using (var d = new Dispositivo())
            {
                AbrirMenu(d, "MARIA DA SILVA");
                d.Host.Tocar("MOSTRAR PAGAMENTOS");
                d.Ocioso();
                Assert.Equal("Titulos pagos", d.Texto("txtTitulo"));
                Assert.NotNull(d.Host.AcharView("001001-1/2"));
                Assert.NotNull(d.Host.AcharView("001002-1/1"));
                Assert.Null(d.Host.AcharView("001001-2/2"));
            }
        }

        [Fact]
        public void PagarVarios_QuitaDoMaisAntigo_EODescontoSaiUmaVez()
        {
            using (var d = new Dispositivo())
            {
                AbrirMenu(d, "MARIA DA SILVA");
                d.Host.Tocar("PAGAR VÁRIOS");
                d.Ocioso();
                // PAGAR VÁRIOS adds up every open title of the client: 100 left on the first plus
                // 150 on the second.
                Assert.Equal("250,00", d.Texto("txtSaldoDevedorP"));

                // 200 is paid with a discount of 10. The oldest title takes 100 and closes at 150.
                // The second gets 200 − 10 − 100 = 90, so the discount comes off only once.
                Pagar(d, "200", "10");
                Assert.IsType<ActMenuCrediario>(d.Host.Atividade);
                Assert.Equal(150m, TotalPago(1));
                Assert.Equal(90m, TotalPago(2));
                var pgs = new Vendasz_CrediarioDTO().SelectList("SINCRONIZAR");
                Assert.Equal(new[] { 100m, 90m }, pgs.Select(p => p.Valor));
                Assert.All(pgs, p => Assert.Equal(3, p.CodigoOperacao));

                // The titles move under the open screen, as a save whose insert failed leaves
                // them: 60 due is shown, 30 is still open; the rest has no title to go to.
                d.Host.Tocar("PAGAR VÁRIOS");
                d.Ocioso();
                Assert.Equal("60,00", d.Texto("txtSaldoDevedorP"));
                // While the screen still shows 60 due, the second title's paid total is set to
                // 120, which leaves only 30 open.
                new CrediarioDTO().updateConta(120, 2);
                Pagar(d, "60");
                Assert.IsType<ActMenuCrediario>(d.Host.Atividade);
                // Of the 60 paid only 30 fits, so the title closes at 150 and not at 180.
                Assert.Equal(150m, TotalPago(2));
            }
        }

        [Fact]
        public void Sincronizar_EnviaOsPagamentos_EApagaAsCopiasLocais()
        {
            using (var d = new Dispositivo())
            {
                AbrirMenu(d, "MARIA DA SILVA");
                d.Host.Tocar("PAGAR PARCELAS");
                d.Ocioso();
                // The second title still has its full 150 due, so a payment of 120 is accepted
                // here.
                d.Host.Tocar("001001-2/2");
                d.Ocioso();
                Pagar(d, "120");
                // The payment returns to the credit menu, and one step back reaches the PDV home
                // with the sync button.
                d.Host.Voltar();
                d.Ocioso();
                Assert.IsType<ActInicioPDV>(d.Host.Atividade);

                d.Host.Tocar("btnSincronizar");
                d.Ocioso();
                // After the upload no payment is left waiting locally.
                Assert.Empty(new Vendasz_CrediarioDTO().SelectList("SINCRONIZAR"));
                var noServidor = JsonConvert.DeserializeObject<Entidades.Vendasz_Crediario[]>(File.ReadAllText(Path.Combine(d.Dados, "Vendasz_Crediario.json")));
                Assert.Equal(120m, noServidor.Single(p => p.CodigoCab == 1001).Valor);
                // The row names only the sale: the first title closes at 150, the rest goes to the second.
                var titulos = JsonConvert.DeserializeObject<ModelView.Contas01VM[]>(File.ReadAllText(Path.Combine(d.Dados, "Contas01VM.json")));
                // On the server the first title goes from 50 to 150 with 100 of the 120, and the
                // remaining 20 goes to the second title.
                Assert.Equal(new[] { 150m, 20m }, titulos.Where(t => t.CodigoCab == 1001).OrderBy(t => t.Codigo).Select(t => t.TotalPago));
            }
        }
    }
}
