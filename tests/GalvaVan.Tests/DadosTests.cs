/*
 * Every test calls the DTO classes directly on the app's SQLite file, with no screens and no
 * server. xUnit creates a new instance for each test, so the constructor runs before every test.
 * It sets the thread culture to the host's locale and creates the folder and the database that the
 * app's data layer expects. The assertions pin down the rules of that layer: how dates, decimals,
 * long integers, floats and the text NULL round-trip, that a missing row reads as null, that some
 * deletes only mark a row as deleted, and how a credit payment is spread over titles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DTO;
using DTO.AcessoDados;
using Entidades;
using Xunit;

namespace GalvaVan.Tests
{
    /// <summary>
    /// The data layer on a real SQLite file, /sdcard/VirtualStore/VS140.sqlite, as the app uses it.
    /// </summary>
    public class DadosTests
    {
        public DadosTests()
        {
            // Formatting and parsing of numbers and dates depend on the current culture, so the
            // tests use the same locale as the app host.
            System.Threading.Thread.CurrentThread.CurrentCulture = Android.App.AndroidHost.Localidade;
            Directory.CreateDirectory("/sdcard/VirtualStore");
            // The constructor fails the test at once if the database cannot be created.
            Assert.True(new mySQLite().CriarDatabase());
        }

        [Fact]
        public void Autenticar_SoComASenhaCerta()
        {
            // The user's function is inserted first, so Autenticar can fill funcaoUsuario from it.
            Assert.True(new UsuarioDTO().InsertFuncoes(new List<UsuariosFuncao> { new UsuariosFuncao { Codigo = 1, Nome = "ADMINISTRADOR" } }));
            Assert.True(new UsuarioDTO().InsertList(new List<Usuarios> { new Usuarios { Codigo = 7, Nome = "ADMIN", Senha = "ABC", CodigoFuncao = 1 } }));

            // The stored password is ABC and the typed one is abc, so the comparison ignores case.
            Usuarios u = new UsuarioDTO().Autenticar("ADMIN", "abc");
            Assert.Equal(7, u.Codigo);
            Assert.Equal("ADMINISTRADOR", u.funcaoUsuario);
            Assert.Null(new UsuarioDTO().Autenticar("ADMIN", "xyz"));
            // A password made of SQL quotes and an always-true comparison must not match any user.
            Assert.Null(new UsuarioDTO().Autenticar("ADMIN", "' OR '1'='1"));
            Assert.Null(new UsuarioDTO().Select("Codigo", "8"));
        }

        [Fact]
        public void VendasCab_IdaEVolta_DataDiaMesEDecimal()
        {
            // Day and month differ in this date, so a swap between them would fail the round trip.
            // OBS has accented letters, and the discount has two decimals.
            var cab = new VendasCab { CodigoOperacao = 5, DataVenda = new DateTime(2026, 12, 3), ValorDesconto = 2.75m, OBS = "Pão de ló" };

            VendasCab lido = new VendasCabDTO().Insert(cab);

            Assert.Equal(1, lido.Codigo);
            Assert.Equal(new DateTime(2026, 12, 3), lido.DataVenda);
            Assert.Equal(2.75m, lido.ValorDesconto);
            // The accents in OBS come back stripped.
            Assert.Equal("Pao de lo", lido.OBS);
            // The one header inserted above counts as one order in progress.
            Assert.Equal(1, new VendasCabDTO().obterQtdPedidosAndamento());

            // A header of another operation is read back too; UpdatePK finds it by its date and time.
            DateTime hora = new DateTime(2026, 12, 3, 14, 30, 0);
            // The second header gets code 2 and carries a time of day, which UpdatePK uses below
            // to find it.
            Assert.Equal(2, new VendasCabDTO().Insert(new VendasCab { CodigoOperacao = 1, DataVenda = hora, OBS = "x" }).Codigo);
            // The header is renumbered from 2 to 50; Select(50, 1) below finds it under its new
            // code and operation.
            Assert.True(new VendasCabDTO().UpdatePK(2, 50, 0, 1, hora));
            Assert.True(new VendasCabDTO().UpdatePK(1, 60, 0, 5));
            Assert.NotNull(new VendasCabDTO().Select(50, 1));
            Assert.NotNull(new VendasCabDTO().Select(60));

            // InsertList keeps the given code, 3, and the date comes back with its seconds.
            Assert.True(new VendasCabDTO().InsertList(new List<VendasCab> { new VendasCab { Codigo = 3, CodigoOperacao = 5, DataVenda = new DateTime(2026, 12, 3, 14, 30, 15) } }));
            Assert.Equal(new DateTime(2026, 12, 3, 14, 30, 15), new VendasCabDTO().Select(3).DataVenda);
        }

        [Fact]
        public void Pessoa_TextoNULLFicaTexto_ExcluidoNoUpdate()
        {
            // The four-letter text NULL must be stored as text and not as an SQL null.
            Pessoas p = new PessoaDTO().Insert(new Pessoas { Nome = "NULL" });
            Assert.Equal("NULL", p.Nome);

            p.Apelido = "NULL";
            // Update must write both the NULL text and the deleted flag, as the read below shows.
            p.Excluido = true;
            Assert.True(new PessoaDTO().Update(p));
            p = new PessoaDTO().Select("", "", p.Codigo);
            Assert.Equal("NULL", p.Apelido);
            Assert.True(p.Excluido);
        }

        /// <summary>
        /// A minimal row type for CommandSQL's builders: an int key, a float, and a nullable
        /// TimeSpan stored as text.
        /// </summary>
        public class Medida
        {
            public int Codigo { get; set; }
            public float Peso { get; set; }
            public TimeSpan? Hora { get; set; }
        }

        [Fact]
        public void Float_NasInstrucoes_TimeSpanNulo_NaLeitura()
        {
            var banco = new mySQLite();
            banco.myExecute("CREATE TABLE Medida (Codigo INT, Peso REAL, Hora VARCHAR(25))");
            // The three statements must put the float into SQL in a form SQLite accepts under the
            // test culture.
            Assert.IsNotType<string>(banco.myExecute(CommandSQL.InsertString(new Medida { Codigo = 1, Peso = 1.5f })));
            Assert.IsNotType<string>(banco.myExecute(CommandSQL.UpdateString(new Medida { Codigo = 1, Peso = 2.5f })));
            Assert.IsNotType<string>(banco.myExecute(CommandSQL.InsertListString(new List<Medida> { new Medida { Codigo = 2, Peso = 3.5f } })));
            // The update changes row 1 from 1.5 to 2.5, so the sum is 2.5 + 3.5 = 6.0.
            Assert.Equal(6.0, banco.Consulta("SELECT SUM(Peso) FROM Medida"));

            // Hora was never set, so reading row 1 must give a null TimeSpan.
            Assert.Null(Assert.Single(banco.ListT<Medida>("SELECT Codigo, Hora FROM Medida WHERE Codigo=1")).Hora);
        }

        [Fact]
        public void DAL_LeDecimalELongSemPerder()
        {
            var dal = new DAL();
            Assert.True(dal.CriarDatabase());
            Assert.True(dal.myExecSQL("CREATE TABLE Produtos (CodBarra INTEGER, Custo DECIMAL)"));
            // The barcode has 13 digits, too many for an int, and the cost has two decimals; both
            // must come back exactly.
            Assert.True(dal.myExecSQL("INSERT INTO Produtos VALUES (7891234567895, 123456.78)"));

            Produtos p = Assert.Single(dal.ListT<Produtos>("SELECT CodBarra, Custo FROM Produtos"));
            Assert.Equal(7891234567895, p.CodBarra);
            Assert.Equal(123456.78m, p.Custo);
        }

        [Fact]
        public void Select_SemLinha_DaNull()
        {
            // With no matching row, each of the three DTOs returns null.
            Assert.Null(new VendasCabDTO().Select(99));
            Assert.Null(new UF_DTO().Select("CodUF", "99"));
            Assert.Null(new ProdutoDTO().Select(99));
        }

        [Fact]
        public void TamanhosDaLasanha_SoDois()
        {
            // Two lasagna products marked as created by the system; the size list is built from
            // them.
            Assert.True(new ProdutoDTO().InsertList(new List<Produtos>
            {
                new Produtos { Codigo = 300, Nome = "LASANHA MEDIA", CodCategoria = 1, ItemCriadoPorSistema = true },
                new Produtos { Codigo = 301, Nome = "LASANHA GRANDE", CodCategoria = 1, ItemCriadoPorSistema = true }
            }));

            // Only two sizes come back, with 2 and then 4 slices.
            Assert.Equal(new[] { 2m, 4m }, new PizzaDTO().listaTamanhos(false).Select(t => t.QtdFatias));
        }

        [Fact]
        public void Pessoa_CampoAvulso()
        {
            Assert.True(new PessoaDTO().InsertList(new List<Pessoas> { new Pessoas { Codigo = 3, Nome = "MARIA" } }));

            // obterCampodAvulso reads the Nome column of the row where Codigo = 3.
            Assert.Equal("MARIA", new PessoaDTO().obterCampodAvulso("Nome", "Codigo", "=", "3"));
        }

        [Fact]
        public void Enderecos_EOsTipos_UmNaoApagaOOutro_EDeleteMarcaExcluido()
        {
            var dto = new EnderecoDTO();
            Assert.True(dto.InsertListEndTipo(new List<EnderecoTipo> { new EnderecoTipo { Codigo = 2, Nome = "ENTREGA" } }));
            Assert.True(dto.InsertList(new List<Endereco> { new Endereco { Codigo = 1, CodPessoa = 3, CodTipo = 2, Nome = "RUA DO MERCADO" } }));
            // Inserting an address after the type must leave the one type in place.
            Assert.Single(dto.TodosTipo());

            // Delete marks address 1 as deleted instead of removing it, so Select(1) still finds
            // the row.
            Assert.True(dto.Delete(1, 7));
            Assert.True(dto.Select(1).Excluido);
        }

        [Fact]
        public void PagamentoDoCrediario_OExcessoVaiParaAParcelaSeguinte()
        {
            var dto = new CrediarioDTO();
            var pg = new Vendasz_Crediario { CodigoCab = 1001, CodigoOperacao = 2, Valor = 200m, FormaPgto = 1, DataPgto = new DateTime(2026, 12, 3, 10, 0, 0) };
            // No title of sale 1001 exists yet, so the payment is not placed.
            Assert.Equal(CrediarioDTO.retornoPagamento.NaoEncontrouParcela, dto.inserePgtoCrediario(pg, 1, 1));

            // Two titles of 150 each for sale 1001, the first with 50 already paid.
            Assert.True(dto.InsertList(new List<ModelView.Contas01VM>
            {
                new ModelView.Contas01VM { CodigoCab = 1001, TotalTitulo = 150m, TotalPago = 50m },
                new ModelView.Contas01VM { CodigoCab = 1001, TotalTitulo = 150m }
            }));
            // A row of 300 with another operation and payment form; the total read at the end
            // leaves it out.
            Assert.True(new Vendasz_CrediarioDTO().Insert(new Vendasz_Crediario { CodigoCab = 1001, CodigoOperacao = 1, FormaPgto = 3, Valor = 300m }));

            Assert.Equal(CrediarioDTO.retornoPagamento.TudoOK, dto.inserePgtoCrediario(pg, 1, 1));
            // The 200 is spread from the first title: 100 closes it at 150, and the other 100 goes
            // to the second.
            Assert.Equal(new[] { 150m, 100m }, dto.carregaTitulos().Select(t => t.TotalPago));
            // Only the 200 placed above counts as paid for sale 1001.
            Assert.Equal(200m, dto.valorPagoCrediario(1001));
        }

        [Fact]
        public void ItensDaVenda_DeleteDeUmItem_EUpdateRetDeDoisDoMesmoProduto()
        {
            var dto = new VendasDetDTO();
            Assert.True(dto.InsertList(new List<VendasDet>
            {
                new VendasDet { Codigo = 1, CodigoCab = 1, SeqItem = 1, CodigoProduto = 1 },
                new VendasDet { Codigo = 2, CodigoCab = 1, SeqItem = 2, CodigoProduto = 1 },
                new VendasDet { Codigo = 3, CodigoCab = 2, SeqItem = 1, CodigoProduto = 1 }
            }));
            // Only the item with code 1 is removed; the other item of the same sale and product,
            // and the item of sale 2, remain.
            Assert.True(dto.Delete(1, 1));
            Assert.Null(dto.Select(1));
            Assert.NotNull(dto.Select(2));
            Assert.NotNull(dto.Select(3));

            // Two lines of one product still without their key take the two keys.
            new mySQLite().myExecute("INSERT INTO VendasDet (CodigoCab, CodigoProduto) VALUES (7, 1), (7, 1)");
            DateTime agora = new DateTime(2026, 12, 3, 10, 0, 0);
            // Both rows of sale 7 match on sale and product. Each must receive its own code, since
            // both codes are found below.
            Assert.True(dto.UpdateRet(new List<VendasDet>
            {
                new VendasDet { Codigo = 11, CodigoCab = 7, CodigoProduto = 1, Agora = agora },
                new VendasDet { Codigo = 12, CodigoCab = 7, CodigoProduto = 1, Agora = agora }
            }));
            Assert.NotNull(dto.Select(11));
            Assert.NotNull(dto.Select(12));
        }

        [Fact]
        public void Vendasz_Crediario_UpdateQueFalha_DaFalse()
        {
            // With the database in place the update returns true.
            Assert.True(new Vendasz_CrediarioDTO().UpdateCodigoCab(1, 2));
            // Once the database file is deleted, the same calls must return false.
            File.Delete("/sdcard/VirtualStore/VS140.sqlite");

            Assert.False(new Vendasz_CrediarioDTO().UpdateCodigoCab(1, 2));
            Assert.False(new Vendasz_CrediarioDTO().Update("OBS", "x", 2));
        }
    }
}
