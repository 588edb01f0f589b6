using System;
using System.Collections.Generic;
using System.IO;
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
            System.Threading.Thread.CurrentThread.CurrentCulture = Android.App.AndroidHost.Localidade;
            Directory.CreateDirectory("/sdcard/VirtualStore");
            Assert.True(new mySQLite().CriarDatabase());
        }

        [Fact]
        public void Autenticar_SoComASenhaCerta()
        {
            Assert.True(new UsuarioDTO().InsertFuncoes(new List<UsuariosFuncao> { new UsuariosFuncao { Codigo = 1, Nome = "ADMINISTRADOR" } }));
            Assert.True(new UsuarioDTO().InsertList(new List<Usuarios> { new Usuarios { Codigo = 7, Nome = "ADMIN", Senha = "ABC", CodigoFuncao = 1 } }));

            Usuarios u = new UsuarioDTO().Autenticar("ADMIN", "abc");
            Assert.Equal(7, u.Codigo);
            Assert.Equal("ADMINISTRADOR", u.funcaoUsuario);
            Assert.Null(new UsuarioDTO().Autenticar("ADMIN", "xyz"));
            Assert.Null(new UsuarioDTO().Autenticar("ADMIN", "' OR '1'='1"));
        }

        [Fact]
        public void VendasCab_IdaEVolta_DataDiaMesEDecimal()
        {
            var cab = new VendasCab { CodigoOperacao = 5, DataVenda = new DateTime(2026, 12, 3), ValorDesconto = 2.75m, OBS = "Pão de ló" };

            VendasCab lido = new VendasCabDTO().Insert(cab);

            Assert.Equal(1, lido.Codigo);
            Assert.Equal(new DateTime(2026, 12, 3), lido.DataVenda);
            Assert.Equal(2.75m, lido.ValorDesconto);
            Assert.Equal("Pao de lo", lido.OBS);
            Assert.Equal(1, new VendasCabDTO().obterQtdPedidosAndamento());

            Assert.True(new VendasCabDTO().InsertList(new List<VendasCab> { new VendasCab { Codigo = 2, CodigoOperacao = 5, DataVenda = new DateTime(2026, 12, 3, 14, 30, 15) } }));
            Assert.Equal(new DateTime(2026, 12, 3, 14, 30, 15), new VendasCabDTO().Select(2).DataVenda);
        }

        [Fact]
        public void Pessoa_TextoNULLFicaTexto_ExcluidoNoUpdate()
        {
            Pessoas p = new PessoaDTO().Insert(new Pessoas { Nome = "NULL" });
            Assert.Equal("NULL", p.Nome);

            p.Apelido = "NULL";
            p.Excluido = true;
            Assert.True(new PessoaDTO().Update(p));
            p = new PessoaDTO().Select("", "", p.Codigo);
            Assert.Equal("NULL", p.Apelido);
            Assert.True(p.Excluido);
        }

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
            Assert.IsNotType<string>(banco.myExecute(CommandSQL.InsertString(new Medida { Codigo = 1, Peso = 1.5f })));
            Assert.IsNotType<string>(banco.myExecute(CommandSQL.UpdateString(new Medida { Codigo = 1, Peso = 2.5f })));
            Assert.IsNotType<string>(banco.myExecute(CommandSQL.InsertListString(new List<Medida> { new Medida { Codigo = 2, Peso = 3.5f } })));
            Assert.Equal(6.0, banco.Consulta("SELECT SUM(Peso) FROM Medida"));

            Assert.Null(Assert.Single(banco.ListT<Medida>("SELECT Codigo, Hora FROM Medida WHERE Codigo=1")).Hora);
        }

        [Fact]
        public void DAL_LeDecimalELongSemPerder()
        {
            var dal = new DAL();
            Assert.True(dal.CriarDatabase());
            Assert.True(dal.myExecSQL("CREATE TABLE Produtos (CodBarra INTEGER, Custo DECIMAL)"));
            Assert.True(dal.myExecSQL("INSERT INTO Produtos VALUES (7891234567895, 123456.78)"));

            Produtos p = Assert.Single(dal.ListT<Produtos>("SELECT CodBarra, Custo FROM Produtos"));
            Assert.Equal(7891234567895, p.CodBarra);
            Assert.Equal(123456.78m, p.Custo);
        }
    }
}
