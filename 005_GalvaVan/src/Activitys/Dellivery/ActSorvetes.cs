/*
 * Lets the user build an ice cream item by picking toppings and flavors. It reads the current
 * product from the "produto" intent extra, loads topping and flavor products, and shows each set
 * in a pick-list table. Tapping a pick-list row appends that item to CoberturasEsc or SaboresEsc
 * and rebuilds the matching chosen table. Tapping column 0 of a chosen row removes one entry with
 * that Codigo. Concluir returns both lists and the product as JSON with Result.Ok, while the close
 * button resets Pedido.activityOrigem and finishes with no result.
 */
using Android.App;
using Android.OS;
using GalvaVan.ModelsUI;
using Entidades;
using DTO;
using System.Linq;
using System;
using Android.Views;
using Android.Widget;
using Extensions;
using System.Collections.Generic;

namespace GalvaVan.Activitys.Dellivery
{
    [Activity(Label = "Montagem de sorvetes")]
    public class ActSorvetes : Activity
    {
        Produto01 produtoAtual;
        TextView tvProduto;
        TableLayout tblSabores;
        TableLayout tblCoberturas;
        TableLayout tblSaboresEsc;
        TableLayout tblCoberturasEsc;


        myListView<ProdutoCat01> gridSabores;
        myListView<ProdutoCat01> gridCoberturas;
        myListView<ProdutoCat01> gridSaboresEsc;
        myListView<ProdutoCat01> gridCoberturasEsc;
        ImageButton btnClose;
        Button btnConcluir;

        /// <summary>
        /// Chosen toppings and flavors. Duplicates are kept, since each tap appends without
        /// checking Codigo.
        /// </summary>
        List<ProdutoCat01> CoberturasEsc = new List<ProdutoCat01>();
        List<ProdutoCat01> SaboresEsc = new List<ProdutoCat01>();
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ActionBar.Hide();
            // The product arrives as JSON from the caller; a missing extra is replaced by an empty
            // string instead of null.
            produtoAtual = Extension.FromJson<Produto01>(Intent.GetStringExtra("produto") ?? "");
            // Must run before tvProduto is used, because it calls SetContentView and binds every
            // view field.
            InicializarComponentes();
            tvProduto.Text = produtoAtual.Produto;

            // Both queries use the same SelectList arguments apart from the text prefix, which
            // picks the category.
            var cobertura = new ProdutoDTO().SelectList("COBERTURA:", 0, 0, 2, false, "");
            var sabores = new ProdutoDTO().SelectList("SABOR:", 0, 0, 2, false, "");
            // Substring(10) drops as many characters as "COBERTURA:" has, so "COBERTURA:Chocolate"
            // shows as "Chocolate"; every name must be at least 10 characters long.
            var linhasCoberturas = cobertura.Select(c => new ProdutoCat01
            {
                Codigo = c.Codigo,
                Nome = c.Nome.Substring(10)
            }).ToList();
            // Same trimming for flavors: 6 is the length of "SABOR:", so "SABOR:Morango" becomes
            // "Morango".
            var linhasSabores = sabores.Select(c => new ProdutoCat01
            {
                Codigo = c.Codigo,
                Nome = c.Nome.Substring(6)
            }).ToList();
            gridSabores = new myListView<ProdutoCat01>(linhasSabores, this, 70, 12, false, false, myListView<ProdutoCat01>.LinesColor.Blue);
            // The header is set on Columns[2] before carregaList draws the table.
            gridSabores.Columns[2].Text = "SABORES";
            gridSabores.carregaList(tblSabores, new int[] { 0, 0, 50 });
            gridSabores.ItemSelected += GridSabores_ItemSelected;

            gridCoberturas = new myListView<ProdutoCat01>(linhasCoberturas, this, 70, 12, false, false, myListView<ProdutoCat01>.LinesColor.Gray);
            gridCoberturas.Columns[2].Text = "COBERTURAS";
            gridCoberturas.carregaList(tblCoberturas, new int[] { 0, 0, 50 });
            gridCoberturas.ItemSelected += GridCoberturas_ItemSelected;




        }

        /// <summary>
        /// Marks the picked topping with the add icon, appends it to CoberturasEsc, then empties
        /// and redraws the chosen-toppings table.
        /// </summary>
        private void GridCoberturas_ItemSelected(object sender, ItemSelecionado e)
        {
            var cobSelec = gridCoberturas.SelectedItem;
            cobSelec.imgX = Resource.Drawable.btAddItem;

            CoberturasEsc.Add(cobSelec);
            tblCoberturasEsc.RemoveAllViews();
            CarregaCoberturasEscolhidas();

        }
        private void GridCoberturasEsc_ItemSelected(object sender, ItemSelecionado e)
        {
            // Only a tap on column 0 removes an entry. FirstOrDefault finds the first entry with
            // the same Codigo, so each tap removes one copy of a duplicate.
            if (e.ColumnIndex.Equals(0))
            {
                var selected = CoberturasEsc.FirstOrDefault(l => l.Codigo.Equals(gridCoberturasEsc.SelectedItem.Codigo));
                CoberturasEsc.Remove(selected);
                CarregaCoberturasEscolhidas();

            }

        }
        /// <summary>
        /// Builds a new grid from the current CoberturasEsc, and only that new grid gets the
        /// removal handler. Call it after every change to the list so the table matches.
        /// </summary>
        void CarregaCoberturasEscolhidas()
        {
            gridCoberturasEsc = null;
            gridCoberturasEsc = new myListView<ProdutoCat01>(CoberturasEsc, this, 70, 12, false, true, myListView<ProdutoCat01>.LinesColor.Gray);
            gridCoberturasEsc.carregaList(tblCoberturasEsc, new int[] { 10, 0, 39 });
            gridCoberturasEsc.ItemSelected += GridCoberturasEsc_ItemSelected;
        }
        /// <summary>
        /// Flavor counterpart of CarregaCoberturasEscolhidas, drawn into tblSaboresEsc with the
        /// blue line color.
        /// </summary>
        void CarregaSaboresEscolhidas()
        {
            gridSaboresEsc = null;
            gridSaboresEsc = new myListView<ProdutoCat01>(SaboresEsc, this, 70, 12, false, true, myListView<ProdutoCat01>.LinesColor.Blue);
            gridSaboresEsc.carregaList(tblSaboresEsc, new int[] { 10, 0, 39 });
            gridSaboresEsc.ItemSelected += GridSaboresEsc_ItemSelected;
        }


        private void GridSaboresEsc_ItemSelected(object sender, ItemSelecionado e)
        {
            if (e.ColumnIndex.Equals(0))
            {
                var selected = SaboresEsc.FirstOrDefault(l => l.Codigo.Equals(gridSaboresEsc.SelectedItem.Codigo));
                SaboresEsc.Remove(selected);
                CarregaSaboresEscolhidas();
            }
        }

        /// <summary>
        /// Same flow as GridCoberturas_ItemSelected, applied to flavors and SaboresEsc.
        /// </summary>
        private void GridSabores_ItemSelected(object sender, ItemSelecionado e)
        {
            var saborSelec = gridSabores.SelectedItem;
            saborSelec.imgX = Resource.Drawable.btAddItem;

            SaboresEsc.Add(saborSelec);
            CarregaSaboresEscolhidas();


        }
        void InicializarComponentes()
        {
            SetContentView(Resource.Layout.LayActSorvetes);
            tvProduto = FindViewById<TextView>(Resource.Id.tvProduto);
            // Toppings bind to tblSaboresCob and flavors bind to tblSaboresSorv.
            tblCoberturas = FindViewById<TableLayout>(Resource.Id.tblSaboresCob);
            tblSabores = FindViewById<TableLayout>(Resource.Id.tblSaboresSorv);
            tblCoberturasEsc = FindViewById<TableLayout>(Resource.Id.tblCobEsc);
            tblSaboresEsc = FindViewById<TableLayout>(Resource.Id.tblSaboresEsc);

            btnClose = FindViewById<ImageButton>(Resource.Id.btnClose);
            btnConcluir = FindViewById<Button>(Resource.Id.btnConcluir);
            btnClose.Click += (c, d) =>
            {
                // Closing clears the order origin so the caller does not treat this screen as the
                // source of the order.
                Pedido.activityOrigem = Pedido.ActivityOrigem.Indefinido;
                Finish();
            };
            btnConcluir.Click += (c, d) =>
            {
                // This intent is only the result payload that SetResult returns to the caller; it
                // is never started here.
                var intent = new Android.Content.Intent(this, typeof(ActMontaPizza));
                intent.PutExtra("CoberturasEsc", CoberturasEsc.ToJsonListT());
                intent.PutExtra("SaboresEsc", SaboresEsc.ToJsonListT());
                intent.PutExtra("produtoAtual", produtoAtual.ToJson());

                SetResult(Result.Ok, intent);
                Finish();

            };
        }
    }
}
