using System.IO;
using System.Linq;
using Android.Views;
using Newtonsoft.Json;
using Xunit;

namespace GalvaVan.Tests
{
    /// <summary>
    /// The shoe store (TipoPDV 4 CALCADOS): the photo sync, the catalogue and a sale that reaches
    /// the server stand-in.
    /// </summary>
    public class CalcadosTests
    {
        private static Dispositivo LojaDeCalcados()
        {
            // The 4 is the shoe store's TipoPDV.
            return new Dispositivo(dados => Dispositivo.Loja(dados, 4));
        }

        private static void TocarFoto(Dispositivo d, string arquivo)
        {
            // A photo is tapped by its image path, so the path must match where the sync stored
            // that line's photos.
            d.Host.Tocar("/sdcard/VirtualStore/Imagens/Runner/" + arquivo);
            d.Ocioso();
        }

        [Fact]
        public void PrimeiraSincronizacao_GravaAsFotosReduzidasPorLinha()
        {
            using (var d = LojaDeCalcados())
            {
                d.Configurar();

                foreach (var foto in new[] { "Runner/1001.jpg", "Runner/1002.jpg", "Classic/2001.jpg" })
                {
                    byte[] bytes = File.ReadAllBytes("/sdcard/VirtualStore/Imagens/" + foto);
                    using (var bmp = Android.Graphics.BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length))
                    {
                        // The seed's photos are 40x30; the sync keeps 30%.
                        Assert.Equal(12, bmp.Width);
                        Assert.Equal(9, bmp.Height);
                    }
                }
            }
        }

        [Fact]
        public void Catalogo_ListaLinhasFotosEBuscaPorReferencia()
        {
            using (var d = LojaDeCalcados())
            {
                d.Configurar();
                d.Entrar("ADMIN", "123");
                d.Host.Tocar("linProdutos");
                d.Ocioso();
                // In this store type, linProdutos opens ActListaCalcados, which lists the lines
                // first (Classic among them).
                Assert.IsType<ActListaCalcados>(d.Host.Atividade);
                Assert.NotNull(d.Host.AcharView("Classic"));

                d.Host.Tocar("Runner");
                d.Ocioso();
                Assert.NotNull(d.Host.AcharView("RUNNER   REF. 1001"));
                Assert.NotNull(d.Host.AcharView("RUNNER   REF. 1002"));

                // A search by reference narrows the list: 1002 appears under its own heading and
                // 1001 disappears.
                d.Host.Digitar("txtNomeProdCalcados", "1002");
                d.Host.Tocar("btnBuscarCalcados");
                d.Ocioso();
                Assert.NotNull(d.Host.AcharView("Runner REFERENCIA 1002"));
                Assert.Null(d.Host.AcharView("RUNNER   REF. 1001"));

                d.Host.Digitar("txtNomeProdCalcados", "9999");
                d.Host.Tocar("btnBuscarCalcados");
                d.Ocioso();
                Assert.Equal("Referência não encontrada", d.Mensagem());
            }
        }

        [Fact]
        public void Venda_DoisParesParaUmCliente_ChegaAoServidor()
        {
            using (var d = LojaDeCalcados())
            {
                d.Configurar();
                d.Entrar("ADMIN", "123");
                d.LocalizarCliente("NOVO PEDIDO", "Maria", "MARIA DA SILVA");
                Assert.Equal("MARIA DA SILVA", d.Texto("lblClientenomeCalcados"));

                d.Host.Tocar("Runner");
                d.Ocioso();
                TocarFoto(d, "1001.jpg");
                Assert.IsType<ActVendaCalcado>(d.Host.Atividade);
                d.Host.Tocar("39");
                d.Ocioso();
                // Size 39 of reference 1001 costs 199,90, and the 9,90 typed next brings the line
                // to 190.
                Assert.Equal("199,90", d.Texto("txtValorUnitCalcado"));
                d.Host.Digitar("txtDescAcrescCalcado", "9,90");
                d.Host.Tocar("btnAddItensCalcado");
                d.Ocioso();

                d.Host.Tocar("btnAddProdCalcado");
                d.Ocioso();
                d.Host.Tocar("Runner");
                d.Ocioso();
                TocarFoto(d, "1002.jpg");
                d.Host.Tocar("41");
                d.Ocioso();
                d.Host.Tocar("btnAddItensCalcado");
                d.Ocioso();
                Assert.Equal("PARES: 2", d.Texto("tvQtdItensCalcados"));
                // 409,90 is 190 for the first pair plus 219,90 for the second, which is added
                // without a discount.
                Assert.Equal("TOTAL: 409,90", d.Texto("tvTotalPedido"));

                d.Host.Tocar("btnFinalizar");
                d.Ocioso();
                Assert.IsType<ActInicioPDV>(d.Host.Atividade);

                // Single requires the sale to leave exactly one header in the server's table.
                var cab = JsonConvert.DeserializeObject<Entidades.VendasCab[]>(File.ReadAllText(Path.Combine(d.Dados, "VendasCab.json"))).Single();
                Assert.Equal(3, cab.CodPessoaDestina);
                var itens = JsonConvert.DeserializeObject<Entidades.VendasDet[]>(File.ReadAllText(Path.Combine(d.Dados, "VendasDet.json")));
                // Lines keep the order they were added in, and each carries the header's Codigo;
                // the 9,90 that was typed is stored as Desconto -9,90.
                Assert.Equal(new[] { 501, 503 }, itens.Select(x => x.CodigoProduto));
                Assert.All(itens, x => Assert.Equal(cab.Codigo, x.CodigoCab));
                Assert.Equal(-9.90m, itens[0].Desconto);
                Assert.Equal(190m, itens[0].TotalItem);
            }
        }
    }
}
