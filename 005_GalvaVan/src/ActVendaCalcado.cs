/*
 * Builds a shoe order on the device and posts it. OnCreate reads the order passed as JSON and
 * loads the products of one reference; the colour spinner and the size buttons narrow them to one
 * product. Each add appends a line to the order's det list and redraws the cart from that list,
 * and the finish button fills the header and posts the header before the lines. Colour and size
 * are cut from the product names, so each name must hold the reference text, then the colour, then
 * a space and the size.
 */
namespace GalvaVan
{
    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.Graphics;
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using DTO;
    using Entidades;
    using Extensions;
    using GalvaVan.Helpers;
    using GalvaVan.Misc;
    using GalvaVan.Request;
    using ModelView;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The shoe sale. From a photo of the catalogue ("nomeProduto" = "Linha &lt;line&gt; Referencia
    /// &lt;ref&gt;") the user picks the colour and the size among the products of that reference and
    /// adds the pairs to the order; with "VerPedido" only the cart is shown. "+ PRODUTOS" goes back
    /// to the catalogue with the order, and FINALIZAR sends it to the server through PedidoRequest.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden)]
    public class ActVendaCalcado : Activity
    {
        /// <summary>
        /// The whole order lives in this copy; the catalogue and this screen pass it to each other
        /// as JSON.
        /// </summary>
        Entidades.Complex.Pedido pedidoAtual;
        /// <summary>
        /// Not read here; it is only handed back to the catalogue.
        /// </summary>
        string fileNameXML;
        string nomeProduto;
        // The products of the reference; each name ends in "<colour> <size>".
        List<Produtos> produtos = new List<Produtos>();
        /// <summary>
        /// Stays null until a size is tapped, and ListarTamanhos clears it, so changing the colour
        /// requires picking a size again.
        /// </summary>
        Produtos produtoEscolhido;
        Spinner spCor;
        EditText txtValorUnit, txtQtde, txtDesconto;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ActionBar.Hide();
            SetContentView(Resource.Layout.TelaVendaCalcado);

            pedidoAtual = JsonConvert.DeserializeObject<Entidades.Complex.Pedido>(Intent.GetStringExtra("jsonItem"));
            fileNameXML = Intent.GetStringExtra("fileNameXML") ?? "";
            nomeProduto = Intent.GetStringExtra("nomeProduto") ?? "";

            FindViewById<TextView>(Resource.Id.tvTitleBarCalcado).Text = pedidoAtual.cliente.Nome;
            FindViewById<Button>(Resource.Id.btnAddProdCalcado).Click += BtnAddProd_Click;
            FindViewById<Button>(Resource.Id.btnAddItensCalcado).Click += BtnAddItens_Click;
            FindViewById<Button>(Resource.Id.btnFinalizar).Click += BtnFinalizar_Click;
            spCor = FindViewById<Spinner>(Resource.Id.spCor1);
            txtValorUnit = FindViewById<EditText>(Resource.Id.txtValorUnitCalcado);
            // Only a user allowed to change prices may change the list price.
            txtValorUnit.Enabled = Pedido.usuarioLogado.AlteraProduto || Pedido.usuarioLogado.Ret_AlteraTabPreco.ToBool();
            txtQtde = FindViewById<EditText>(Resource.Id.txtQtdeCalcado);
            txtDesconto = FindViewById<EditText>(Resource.Id.txtDescAcrescCalcado);

            // In this mode the product list stays empty, so no size can be picked and adding only
            // shows the size alert.
            if (Intent.GetBooleanExtra("VerPedido", false))
            {
                FindViewById<LinearLayout>(Resource.Id.linDadosProduto).Visibility = ViewStates.Gone;
            }
            else
            {
                FindViewById<TextView>(Resource.Id.tvNomeProduto).Text = nomeProduto;
                // Cor relies on every returned name starting with nomeProduto.
                produtos = new ProdutoDTO().SelectList(nomeProduto, 0, 0, 2, false, "");
                // Holds each colour once, in order of first appearance: "PRETO 37", "PRETO 38" and
                // "BRANCO 37" give "PRETO;BRANCO;".
                spCor.SetAdapterStringSpinner(this, string.Join(";", produtos.Select(x => Cor(x)).Distinct()) + ";");
                spCor.ItemSelected += (s, e) => ListarTamanhos();
            }

            CarregarPedido();
        }

        string Cor(Produtos p)
        {
            // For reference "Linha 10 Referencia 200" and product "Linha 10 Referencia 200 AZUL
            // MARINHO 38", the tail is "AZUL MARINHO 38" and the colour is "AZUL MARINHO".
            string corTamanho = p.Nome.Substring(nomeProduto.Length).Trim();
            return corTamanho.Substring(0, corTamanho.LastIndexOf(' '));
        }

        static string Tamanho(string nome)
        {
            // Returns the text after the last space, so "... 38" gives "38"; a name without a
            // space is returned whole.
            return nome.Substring(nome.LastIndexOf(' ') + 1);
        }

        /// <summary>
        /// One button per size of the chosen colour; a tap chooses that product and its price.
        /// </summary>
        void ListarTamanhos()
        {
            var linTam = FindViewById<LinearLayout>(Resource.Id.linTamCalcado);
            linTam.RemoveAllViews();
            produtoEscolhido = null;
            foreach (var p in produtos.Where(x => Cor(x) == (string)spCor.SelectedItem))
            {
                Button btnTam = new Button(this);
                btnTam.SetText(Tamanho(p.Nome), TextView.BufferType.Normal);
                btnTam.SetBackgroundColor(Color.SlateGray);
                btnTam.Click += (s, e) =>
                {
                    // Every button is greyed first, so only the last tapped size stays
                    // highlighted.
                    for (int i = 0; i < linTam.ChildCount; i++)
                        linTam.GetChildAt(i).SetBackgroundColor(Color.SlateGray);
                    btnTam.SetBackgroundColor(Color.DarkSlateBlue);
                    produtoEscolhido = p;
                    // The price is shown in pt-BR form, for example "1.234,50"; ToDecimalAndroid
                    // reads it back by dropping the dots and making the comma a dot, which gives
                    // 1234.50.
                    txtValorUnit.Text = p.valorVenda.FormataMoeda();
                };
                linTam.AddView(btnTam);
            }
        }

        void BtnAddItens_Click(object sender, EventArgs e)
        {
            if (produtoEscolhido == null)
            {
                ExtensionMisc.AlertMsg("Atenção", "Escolha o tamanho.", "OK", this);
                return;
            }
            // An empty field reads as 0 and is refused below.
            decimal qtd = txtQtde.Text.ToDecimalAndroid();
            if (qtd <= 0)
            {
                ExtensionMisc.AlertMsg("Atenção", "Informe a quantidade.", "OK", this);
                return;
            }
            // The price comes from the field, not the product, so an edit by an allowed user is
            // what is sold.
            decimal valor = txtValorUnit.Text.ToDecimalAndroid();
            pedidoAtual.det.Add(new VendasDet
            {
                CodigoComputador = Pedido.nTerminal,
                CodigoProduto = produtoEscolhido.Codigo,
                nomeProduto = produtoEscolhido.Nome,
                SeqItem = pedidoAtual.det.Count + 1,
                CodTabPreco = 2,
                CodigoUsuario = Pedido.usuarioLogado.Codigo,
                Custo = produtoEscolhido.Custo,
                Venda = valor,
                TipoSaida = "V",
                Qtd = qtd,
                QtdCom = qtd,
                // The discount is stored negative and the line's total is after it, as elsewhere.
                TotalItem = Math.Round(qtd * valor, 2) - txtDesconto.Text.ToDecimalAndroid(),
                Desconto = -txtDesconto.Text.ToDecimalAndroid(),
                Agora = DateTime.Now,
                UnMedCom = produtoEscolhido.UNMED,
                UnMedTrib = produtoEscolhido.UNMED
            });
            // An empty discount field reads as 0 on the next add.
            txtQtde.Text = "1";
            txtDesconto.Text = "";
            CarregarPedido();
        }

        /// <summary>
        /// The cart: one row per reference and colour, with the pairs of each size.
        /// </summary>
        void CarregarPedido()
        {
            // The key is the name without its last word, so every size of one reference and colour
            // shares a row; the index numbers the rows from 1.
            var itens = pedidoAtual.det.GroupBy(x => x.nomeProduto.Substring(0, x.nomeProduto.LastIndexOf(' '))).Select((g, n) =>
            {
                // The pair count is the quantity cast to int, and the unit price shown is the
                // first line's.
                var item = new itensPedCalcado01 { NR = n + 1, Descricao = g.Key, Pares = (int)g.Sum(x => x.Qtd), Unit = g.First().Venda, Total = g.Sum(x => x.TotalItem) };
                foreach (var x in g)
                {
                    // The size names a column property such as "T38"; a size with no such property
                    // still counts in Pares but in no size column.
                    var tam = typeof(itensPedCalcado01).GetProperty("T" + Tamanho(x.nomeProduto));
                    if (tam != null)
                        tam.SetValue(item, (int)tam.GetValue(item) + (int)x.Qtd);
                }
                return item;
            }).ToList();
            new myListView<itensPedCalcado01>(itens, this).carregaList(FindViewById<TableLayout>(Resource.Id.tblPedidos), new int[] { 0, 0, 6, 6, 6, 6, 6, 6, 6, 6, 0, 8, 30, 0, 14 });

            // The pair total is rounded to a whole number for display.
            FindViewById<TextView>(Resource.Id.tvQtdItensCalcados).Text = "PARES: " + pedidoAtual.det.Sum(x => x.Qtd).ToString("0");
            FindViewById<TextView>(Resource.Id.tvTotalPedido).Text = "TOTAL: " + pedidoAtual.TotalItens.FormataMoeda();
        }

        void BtnAddProd_Click(object sender, EventArgs e)
        {
            // The catalogue receives the current order and this screen closes, so the order is not
            // kept in two places.
            var i = new Intent(this, typeof(ActListaCalcados));
            i.PutExtra("jsonItem", JsonConvert.SerializeObject(pedidoAtual));
            i.PutExtra("fileNameXML", fileNameXML);
            StartActivity(i);
            Finish();
        }

        /// <summary>
        /// Sends the header (Pedidos/insereCab) and then the pairs (Pedidos/insereItens) under the
        /// header code the server gave.
        /// </summary>
        async void BtnFinalizar_Click(object sender, EventArgs e)
        {
            if (pedidoAtual.det.Count == 0)
            {
                ExtensionMisc.AlertMsg("Atenção", "Não há itens no pedido.", "OK", this);
                return;
            }
            pedidoAtual.cab.CodigoParcelamento = 1;
            pedidoAtual.cab.CodPessoaEmissor = 1;
            pedidoAtual.cab.CodPessoaDestina = pedidoAtual.cliente.Codigo;
            // Marks the order as a sale in progress.
            pedidoAtual.cab.CodigoOperacao = (int)Entidades.CodOPVenda.VendaAndamento;
            pedidoAtual.cab.Agora = DateTime.Now;
            pedidoAtual.cab.DataVenda = DateTime.Now;
            pedidoAtual.cab.ValorBruto = pedidoAtual.TotalItens - pedidoAtual.TotalDescontos;
            pedidoAtual.cab.ValorDesconto = -pedidoAtual.TotalDescontos;
            pedidoAtual.cab.TipoMovimento = "S";
            pedidoAtual.cab.CodigoEmpresa = 1;
            pedidoAtual.cab.CodigoVendedor = 1;
            pedidoAtual.cab.OBS = pedidoAtual.cab.OBS ?? "";
            pedidoAtual.cab.CodigoUsuario = Pedido.usuarioLogado.Codigo;
            pedidoAtual.cab.nomeVendedor = Pedido.usuarioLogado.Nome;
            // The client travels with the header only when it was registered on this device.
            pedidoAtual.cab.pessoa = pedidoAtual.cliente.CaminhoFoto == "INSERT_CLIENTE" ? pedidoAtual.cliente : null;
            try
            {
                var pedidoRequest = new PedidoRequest();
                // The header the server returns replaces the local one; its Codigo is what the
                // lines are sent under, so the header must be sent first.
                pedidoAtual.cab = await pedidoRequest.enviaCab(pedidoAtual.cab, this);
                await pedidoRequest.enviaItens<List<VendasDet>>(pedidoAtual.det, pedidoAtual.cab.Codigo, 0);
            }
            catch (Exception ex)
            {
                // On failure the alert shows the error and the screen stays open with the order as
                // it is.
                ExtensionMisc.AlertMsg("Atenção", ex.Message, "OK", this);
                return;
            }
            // Only after both sends succeed does the screen confirm and close.
            Toast.MakeText(this, "Pedido enviado!", ToastLength.Long).Show();
            Finish();
        }
    }
}
