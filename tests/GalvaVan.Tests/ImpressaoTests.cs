using System;
using System.IO;
using DTO;
using Entidades;
using Xunit;

namespace GalvaVan.Tests
{
    /// <summary>
    /// Printing a receipt over Bluetooth: CupomVendaGenerico's lines go through MainActivity
    /// (the paired printer) and SendActivity to the printer's file.
    /// </summary>
    public class ImpressaoTests
    {
        private const string Impressora = "/sdcard/VirtualStore/impressora.txt";

        /// <summary>
        /// A finished sale to MARIA DA SILVA: 2 X-BURGUER at 15.00 and a can of soda at 5.00, paid
        /// 40.00 in cash with 5.00 change.
        /// </summary>
        private static int VendaFinalizada()
        {
            VendasCab cab = new VendasCab { CodigoOperacao = 1, CodigoUsuario = 1, CodigoVendedor = 1, CodPessoaDestina = 3, NumeroCupom = 7, DataVenda = DateTime.Today, Agora = DateTime.Now, ValorRecebido = 40, Troco = 5 };
            new VendasCabDTO().Insert(cab);
            new VendasDetDTO().Insert(new VendasDet { CodigoCab = cab.Codigo, SeqItem = 1, CodigoProduto = 1, TipoSaida = "V", UnMedCom = "UN", Qtd = 2, QtdCom = 2, Venda = 15, TotalItem = 30 });
            new VendasDetDTO().Insert(new VendasDet { CodigoCab = cab.Codigo, SeqItem = 2, CodigoProduto = 101, TipoSaida = "V", UnMedCom = "UN", Qtd = 1, QtdCom = 1, Venda = 5, TotalItem = 5 });
            new Vendasz_CrediarioDTO().Insert(new Vendasz_Crediario { CodigoCab = cab.Codigo, CodigoOperacao = 1, FormaPgto = 1, Valor = 35 });
            return cab.Codigo;
        }

        [Fact]
        public void CupomDeUmaVenda_ImpressoraPareada_RecebeAsLinhas()
        {
            using (var d = new Dispositivo())
            {
                d.Configurar();
                d.Entrar("ADMIN", "123");
                var cupom = new CupomVendaGenerico(myGlobal.myGetConfig, new PedidoDTO().dadosImpressaoCupom(VendaFinalizada()), myGlobal.myGetConfig.Impressao.TipoImpressao);
                Assert.True(cupom.ImprimirCupom());
                Pedido.DocumentoImpressao = cupom.LinhasImpressao;

                d.Host.Executar(() => d.Host.Atividade.StartActivity(new Android.Content.Intent(d.Host.Atividade, typeof(MainActivity))));
                d.Ocioso();
                d.Host.Tocar("Impressora BT");
                d.Ocioso();

                Assert.IsType<ActInicioPDV>(d.Host.Atividade);
                string impresso = File.ReadAllText(Impressora);
                Assert.Equal(string.Join("\r\n", cupom.LinhasImpressao) + "\r\n", impresso);
                Assert.Contains("LOJA EXEMPLO", impresso);
                Assert.Contains("RUA DAS FLORES, 100", impresso);
                Assert.Contains("Bairro: BARRA, SALVADOR", impresso);
                Assert.Contains("X-BURGUER                   2    30.00", impresso);
                Assert.Contains("SUBTOTAL RS:        35.00", impresso);
                Assert.Contains("DINHEIRO    35,00", impresso);
            }
        }
    }
}
