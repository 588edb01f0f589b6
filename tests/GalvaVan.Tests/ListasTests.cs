using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using GalvaVan.myAdapters;
using Xunit;

namespace GalvaVan.Tests
{
    /// <summary>
    /// The app's lists, built on a screen of the running app: the grid (myListView) and the
    /// kitchen's ingredient rows (AdapterCol02).
    /// </summary>
    public class ListasTests
    {
        public class Linha
        {
            public int Id { get; set; }
            public string Nome { get; set; }
            public object imgFoto { get; set; }
            public double Peso { get; set; }
            public string Obs { get; set; }
        }

        /// <summary>
        /// A grid with a two-letter column, a null text that hides its default, a null image and a
        /// double gets every cell under its header, and one cell's colour leaves the row's own.
        /// A kitchen row reused for a note does not keep the 20 pixels of an empty one.
        /// </summary>
        [Fact]
        public void GradeComTodasAsCelulas_ELinhaDaCozinhaReusada()
        {
            using (var d = new Dispositivo())
            {
                d.Configurar();
                var tela = d.Host.Iniciar(typeof(Activity));
                d.Host.Executar(() =>
                {
                    var tabela = new TableLayout(tela);
                    tela.SetContentView(tabela);
                    var grade = new myListView<Linha>(new List<Linha> { new Linha { Id = 1, Peso = 1.5, Obs = "FIM" } }, tela);
                    grade.Columns[1].HiddenDefaultValue = true;
                    grade.carregaList(tabela, 10, 30, 10, 10, 40);
                    var linha = (TableRow)tabela.GetChildAt(1);
                    Assert.Equal(5, linha.ChildCount);
                    Assert.Equal("FIM", ((TextView)linha.GetChildAt(4)).Text);

                    grade.SetForeColorCell(Color.Red, 0, 4);
                    Assert.Equal(Color.Red.ToArgb(), ((TextView)linha.GetChildAt(4)).CurrentTextColor);
                    Assert.Equal(Color.Rgb(135, 206, 255), ((ColorDrawable)linha.Background).Color);

                    var cozinha = new AdapterCol02(tela, new List<Col02> { new Col02 { myCol01 = "PAO", myCol02 = "" }, new Col02 { myCol01 = "QUEIJO", myCol02 = "SEM SAL" } });
                    var obs = cozinha.GetView(1, cozinha.GetView(0, null, tabela), tabela).FindViewById<TextView>(Resource.Id.txtOBSMatPrima);
                    Assert.Equal(0, obs.MinHeight);
                    Assert.Equal(int.MaxValue, obs.MaxHeight);
                });
            }
        }
    }
}
