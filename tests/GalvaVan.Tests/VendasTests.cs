using System.IO;
using System.Linq;
using Android.Content;
using DTO;
using Newtonsoft.Json;
using Xunit;

namespace GalvaVan.Tests
{
    /// <summary>
    /// The PDV sale, the orders in progress and the product search, run in the device with the
    /// server stand-in.
    /// </summary>
    public class VendasTests
    {
        private static void AbrirVenda(Dispositivo d, string cliente)
        {
            var pedido = new Entidades.Complex.Pedido { cliente = new PessoaDTO().Select("Nome", "'" + cliente + "'") };
            pedido.cab.CodPessoaDestina = pedido.cliente.Codigo;
            var it = new Intent();
            it.PutExtra("jsonItem", JsonConvert.SerializeObject(pedido));
            d.Host.Iniciar(typeof(ActVendas), it);
            d.Ocioso();
        }

        private static void Adicionar(Dispositivo d, string codigo, string qtd)
        {
            d.Host.Digitar("txtCodProduto", codigo);
            d.Host.Digitar("txtQuantidade", qtd);
            d.Host.Tocar("btnAddItem");
            d.Ocioso();
        }

        [Fact]
        public void Venda_DoisProdutos_MudaQuantidade_FinalizaComPagamento()
        {
            using (var d = new Dispositivo())
            {
                d.Configurar();
                d.Entrar("ADMIN", "123");
                AbrirVenda(d, "MARIA DA SILVA");
                Adicionar(d, "1", "1");
                Adicionar(d, "101", "3");
                System.Console.WriteLine(d.Host.Tela());
                d.Host.Tocar("X-BURGUER");
                d.Ocioso();
                d.Host.Digitar("txtValor", "2");
                d.Host.Tocar("btnConfirmar");
                d.Ocioso();
                System.Console.WriteLine(d.Host.Tela());
                d.Host.Tocar("btnFinalizar");
                d.Ocioso();
                System.Console.WriteLine(d.Host.Tela());
                d.Host.Escolher("spFormaPgto", "CREDIARIO");
                d.Host.Escolher("cboParcelamento", "30/60/90");
                d.Host.Tocar("btnConfirmar");
                d.Ocioso();
                System.Console.WriteLine(d.Host.Tela());
                System.Console.WriteLine(File.ReadAllText(Path.Combine(d.Dados, "Vendasz_Crediario.json")));
            }
        }
    }
}
