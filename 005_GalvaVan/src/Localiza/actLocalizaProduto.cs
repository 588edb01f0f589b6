/*
 * Searches products either by name or by numeric code and draws the matches in a grid. Each search
 * builds a new grid and keeps it in gridProdutos. When the sale screen opened this one, a row tap
 * returns the product's Codigo as the result. From any other origin, taps do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using DTO;
using Entidades;
using Extensions;
using GalvaVan.Misc;
using GalvaVan.ModelsUI;

namespace GalvaVan.Localiza
{
    /// <summary>
    /// Products by name or code, with price and stock. Opened by the sale
    /// (ConsultaProdutoTelaVenda) a pick returns the product's code in "CodigoProduto"; opened
    /// from anywhere else the list only shows.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class actLocalizaProduto : Activity
    {
        EditText txtBuscaProd;
        myListView<Produto01> gridProdutos;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TelaLocalizaProduto);
            ActionBar.Hide();
            txtBuscaProd = FindViewById<EditText>(Resource.Id.txtBuscaProd);
            FindViewById<Button>(Resource.Id.btnPesqNomeProd).Click += BtnPesqNomeProd_Click;
            FindViewById<Button>(Resource.Id.btnPesCodigo).Click += BtnPesCodigo_Click;
        }

        /// <summary>
        /// Back finishes without SetResult, so a caller waiting for a product gets none.
        /// </summary>
        public override void OnBackPressed()
        {
            Finish();
        }

        private void BtnPesqNomeProd_Click(object sender, EventArgs e)
        {
            CarregaProdutos(new ProdutoDTO().SelectList(txtBuscaProd.Text.Trim()));
        }

        /// <summary>
        /// Only numeric codes are searched, as text of CodEmpresa.
        /// </summary>
        private void BtnPesCodigo_Click(object sender, EventArgs e)
        {
            Produtos produto = null;
            // Text that is not a number skips the lookup and falls through to the same "not found"
            // alert as a code with no match.
            if (txtBuscaProd.Text.IsNumber())
            {
                // The code is quoted as text, so "123" is searched as '123'.
                produto = new ProdutoDTO().SelectCampo("CodEmpresa", "'" + txtBuscaProd.Text.Trim() + "'");
            }
            if (produto == null)
            {
                "".AlertMsg("Produto não localizado", "OK", this);
                return;
            }
            CarregaProdutos(new List<Produtos> { produto });
        }

        private void CarregaProdutos(List<Produtos> produtos)
        {
            // An empty list still builds the grid after the alert, which clears the earlier
            // results.
            if (produtos.Count == 0)
            {
                "".AlertMsg("Produto não localizado", "OK", this);
            }
            var lista = produtos.Select(L => new Produto01
            {
                Codigo = L.Codigo,
                Produto = L.Nome,
                CodEmpresa = L.CodEmpresa,
                Estoque = L.Estoque,
                Preço = L.valorVenda
            }).ToList();
            gridProdutos = new myListView<Produto01>(lista, this, 77, 12);
            gridProdutos.Columns[2].Text = "CÓDIGO";
            // Column 3 (Estoque) is shown with no decimals.
            gridProdutos.Columns[3].Format = "N0";
            gridProdutos.carregaList(FindViewById<TableLayout>(Resource.Id.tblGridLocalizaProduto), new int[] { 0, 50, 15, 15, 20, 0 });
            // The handler is attached to the newest grid, so SelectedItem comes from the latest
            // search.
            gridProdutos.ItemSelected += GridProdutos_ItemSelected;
        }

        private void GridProdutos_ItemSelected(object sender, ItemSelecionado e)
        {
            // Header taps and every origin other than ConsultaProdutoTelaVenda do nothing, which
            // makes the list view-only.
            if (e.IsColumnHeader || Pedido.activityOrigem != Pedido.ActivityOrigem.ConsultaProdutoTelaVenda) return;
            Intent data = new Intent();
            // This returns the internal Codigo, not the CodEmpresa typed in the search.
            data.PutExtra("CodigoProduto", gridProdutos.SelectedItem.Codigo);
            SetResult(Result.Ok, data);
            Finish();
        }
    }
}
