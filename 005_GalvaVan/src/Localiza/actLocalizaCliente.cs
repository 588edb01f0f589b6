/*
 * Searches the local clients by name and draws them in a grid. The clientes list keeps the same
 * order as the grid rows, so a row index picks the matching client. A tap sends the client on to a
 * screen chosen by Pedido.activityOrigem. A long press sends it to the client form instead. The
 * jsonItem and fileNameXML received are passed on to whichever screen opens next.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using DTO;
using Entidades;
using ModelView;
using Newtonsoft.Json;

namespace GalvaVan.Localiza
{
    /// <summary>
    /// Finds a local client by name. A pick hands the client on by Pedido.activityOrigem, which is
    /// left as it was found: the credit menu, or the sale screen of the origin with the order in
    /// jsonItem. A long press edits the client, the origin kept, so the save goes on there too.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class actLocalizaCliente : Activity
    {
        /// <summary>
        /// Both are empty strings when absent, which the later Length checks rely on.
        /// </summary>
        string jsonItem, fileNameXML;
        EditText txtCriterioPesquisa;
        /// <summary>
        /// Replaced on each search, and read by row index in both grid handlers.
        /// </summary>
        List<Pessoas> clientes = new List<Pessoas>();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TelaLocalizaCliente);

            jsonItem = Intent.GetStringExtra("jsonItem") ?? "";
            fileNameXML = Intent.GetStringExtra("fileNameXML") ?? "";

            txtCriterioPesquisa = FindViewById<EditText>(Resource.Id.txtCriterioPesquisa);
            FindViewById<Button>(Resource.Id.btnLocalizarCliente).Click += BtnLocalizarCliente_Click;
            FindViewById<Button>(Resource.Id.btnAddCliente).Click += BtnAddCliente_Click;
        }

        private void BtnLocalizarCliente_Click(object sender, EventArgs e)
        {
            TableLayout tblGrid = FindViewById<TableLayout>(Resource.Id.tblGridLocalizaCliente);
            tblGrid.RemoveAllViews();
            // A null result becomes an empty list, so the grid is drawn empty and no row can index
            // past the list.
            clientes = new PessoaDTO().SelectListFull(txtCriterioPesquisa.Text.Trim()) ?? new List<Pessoas>();

            var linhas = clientes.ConvertAll(l => new ListaPessoa01
            {
                Codigo = l.Codigo,
                Nome = l.Nome,
                Endereco = l.Endereco,
                Numero = l.Numero,
                Bairro = l.Bairro,
                Cidade = l.nomeCidade
            });
            // One width per column, in percent. Columns given 0 are kept out of view.
            var grid = new myListView<ListaPessoa01>(linhas, this, 90, 12).carregaList(tblGrid, new int[] { 0, 40, 30, 10, 20, 0 });
            grid.ItemSelected += Grid_ItemSelected;
            grid.ItemLongClick += Grid_ItemLongClick;
        }

        private void Grid_ItemSelected(object sender, ItemSelecionado e)
        {
            // Rows below zero carry no client and are ignored.
            if (e.RowIndex < 0)
                return;
            Pessoas cliente = clientes[e.RowIndex];

            // The credit menu gets only the client, with no order.
            if (Pedido.activityOrigem == Pedido.ActivityOrigem.TelaCrediario)
            {
                Intent itCred = new Intent(this, typeof(ActMenuCrediario));
                itCred.PutExtra("pessoaJson", JsonConvert.SerializeObject(cliente));
                StartActivity(itCred);
                Finish();
                return;
            }

            // ActGrafica is the default for every origin not named below, Indefinido included.
            // Each later test replaces the intent chosen before it.
            Intent it = new Intent(this, typeof(ActGrafica));
            if (Pedido.activityOrigem == Pedido.ActivityOrigem.NovaVendaPDVNormal || Pedido.activityOrigem == Pedido.ActivityOrigem.TelaVenda)
                it = new Intent(this, typeof(ActVendas));
            if (Pedido.activityOrigem == Pedido.ActivityOrigem.NovaVendaPDVCalcados)
                it = new Intent(this, typeof(ActListaCalcados));

            PassarPedido(it, cliente);
            StartActivity(it);
            Finish();
        }

        /// <summary>
        /// The form gets the client both on its own and inside the order, so a save can go on to
        /// the sale.
        /// </summary>
        private void Grid_ItemLongClick(object sender, ItemSelecionado e)
        {
            if (e.RowIndex < 0)
                return;
            Intent it = new Intent(this, typeof(ActCadCliente));
            it.PutExtra("pessoaJson", JsonConvert.SerializeObject(clientes[e.RowIndex]));
            PassarPedido(it, clientes[e.RowIndex]);
            StartActivity(it);
            Finish();
        }

        /// <summary>
        /// Only what this screen received is forwarded. No order is made here, unlike PassarPedido.
        /// </summary>
        private void BtnAddCliente_Click(object sender, EventArgs e)
        {
            Intent it = new Intent(this, typeof(ActCadCliente));
            if (jsonItem.Length > 0)
                it.PutExtra("jsonItem", jsonItem);
            if (fileNameXML.Length > 0)
                it.PutExtra("fileNameXML", fileNameXML);
            StartActivity(it);
            Finish();
        }

        /// <summary>
        /// The order of the caller (a new one when none was given) with the client set in it.
        /// </summary>
        private void PassarPedido(Intent it, Pessoas cliente)
        {
            // When the caller sent an order, it is rebuilt from its JSON so that the client can be
            // written into it.
            var pedido = jsonItem.Length > 0 ? JsonConvert.DeserializeObject<Entidades.Complex.Pedido>(jsonItem) : new Entidades.Complex.Pedido();
            pedido.cliente = cliente;
            // The header's destination is set to the picked client's code, alongside the full
            // client object.
            pedido.cab.CodPessoaDestina = cliente.Codigo;
            it.PutExtra("jsonItem", JsonConvert.SerializeObject(pedido));
            if (fileNameXML.Length > 0)
                it.PutExtra("fileNameXML", fileNameXML);
        }
    }
}
