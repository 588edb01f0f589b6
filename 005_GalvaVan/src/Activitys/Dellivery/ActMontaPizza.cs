/*
 * Shows one button per size of the family it is given, then one button per flavour of the chosen
 * size, and keeps the picks in saboresEsc with the size in tamanhoAtual. Choosing a size again
 * empties the picks. The list of picks is redrawn after every change. Concluir needs at least one
 * flavour. It builds a sale line for the size, with one fractional child line per flavour, and
 * returns it to the caller as JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using DTO;
using Entidades;
using ModelView;
using Newtonsoft.Json;

namespace GalvaVan.Activitys.Dellivery
{
    /// <summary>
    /// Builds a pizza or a lasagna ("Produto" extra, the family name): a size, then up to one
    /// flavour per slice. The line goes back in "itemPizzaLasanha", with the flavours as its
    /// MateriaPrima.
    /// </summary>
    [Activity(Label = "Montagem de pizza")]
    public class ActMontaPizza : Activity
    {
        LinearLayout linTamPizza;
        LinearLayout linSaborPizza;
        LinearLayout linPizzaAtual;
        /// <summary>
        /// Null until a size is picked. The flavour buttons, and so any entry in saboresEsc, exist
        /// only after that pick.
        /// </summary>
        Pizza tamanhoAtual;
        /// <summary>
        /// The same flavour can be added more than once. Two taps on one flavour make two halves of
        /// it.
        /// </summary>
        List<Pizza> saboresEsc = new List<Pizza>();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ActionBar.Hide();
            SetContentView(Resource.Layout.TelaMontaPizza);

            string familia = Intent.GetStringExtra("Produto");
            FindViewById<TextView>(Resource.Id.tvProduto).Text = familia;
            linTamPizza = FindViewById<LinearLayout>(Resource.Id.linTamPizza);
            linSaborPizza = FindViewById<LinearLayout>(Resource.Id.linSaborPizza);
            linPizzaAtual = FindViewById<LinearLayout>(Resource.Id.linPizzaAtual);

            FindViewById<ImageButton>(Resource.Id.btnVoltar).Click += (s, e) =>
            {
                // No SetResult is called on this path, so the caller gets no item back.
                Pedido.activityOrigem = Pedido.ActivityOrigem.Indefinido;
                Finish();
            };
            FindViewById<Button>(Resource.Id.btnConcluir).Click += BtnConcluir_Click;

            // Sizes are the products "PIZZA <size>"/"LASANHA <size>" of category 1; the button
            // shows the size alone.
            new PizzaDTO().listaTamanhos(familia == "PIZZA").ForEach(tamanho =>
            {
                // Drops the family prefix from the product name. With familia "PIZZA", "PIZZA
                // GRANDE" shows "GRANDE".
                Button btnTamanho = new Button(this) { Text = tamanho.Sabor.Substring(familia.Length).Trim() };
                btnTamanho.Click += (s, e) => EscolherTamanho(tamanho);
                linTamPizza.AddView(btnTamanho);
            });
        }

        private void EscolherTamanho(Pizza tamanho)
        {
            tamanhoAtual = tamanho;
            saboresEsc.Clear();
            CarregaPizzaAtual();
            linSaborPizza.RemoveAllViews();

            // The flavours of a size are named after it, e.g. "PIZZA MEDIA CALABRESA".
            new PizzaDTO().listaSabores(tamanho.Sabor).ForEach(sabor =>
            {
                Button btnSabor = new Button(this) { Text = sabor.Sabor.Substring(tamanho.Sabor.Length).Trim() };
                btnSabor.Click += (s, e) =>
                {
                    // Taps beyond the size's QtdFatias are ignored. A flavour cannot be taken back
                    // except by picking a size again, which clears all of them.
                    if (saboresEsc.Count >= tamanhoAtual.QtdFatias)
                        return;
                    saboresEsc.Add(sabor);
                    CarregaPizzaAtual();
                };
                linSaborPizza.AddView(btnSabor);
            });
        }

        private void CarregaPizzaAtual()
        {
            linPizzaAtual.RemoveAllViews();
            saboresEsc.ForEach(l =>
            {
                // Every row shows the current count, so adding a third flavour relabels all rows
                // as "1/3".
                linPizzaAtual.AddView(new TextView(this) { Text = string.Format("1/{0} {1}", saboresEsc.Count, l.Sabor) });
            });
        }

        private void BtnConcluir_Click(object sender, EventArgs e)
        {
            if (saboresEsc.Count == 0)
                return;

            // With PizzaPorMaiorValor the pizza costs as its dearest flavour, otherwise each
            // flavour counts for its share of the slices.
            int qtdSabores = saboresEsc.Count;
            // For flavours at 40 and 50, the first way gives 50 and the second gives 20 + 25 = 45.
            // For three flavours at 10, 10 and 11, the sum is 10.333…, which rounds to 10.33.
            decimal valor = myGlobal.myGetConfig.Delivery.PizzaPorMaiorValor
                ? saboresEsc.Max(l => l.ValorSabor)
                : Math.Round(saboresEsc.Sum(l => l.ValorSabor / qtdSabores), 2);

            VendasDet item = new VendasDet
            {
                CodigoProduto = tamanhoAtual.CodigoPizzaSabor,
                nomeProduto = tamanhoAtual.Sabor,
                CodTabPreco = 2,
                CodigoUsuario = Pedido.usuarioLogado.Codigo,
                Custo = saboresEsc.Sum(l => l.CustoSabor / qtdSabores),
                Venda = valor,
                TipoSaida = "V",
                Qtd = 1,
                QtdCom = 1,
                TotalItem = valor,
                Agora = DateTime.Now,
                UnMedCom = "UN",
                UnMedTrib = "UN"
            };
            // Each child line carries its flavour's full cost and price with TipoSaida "P", and
            // its quantity is its share of the pizza. With three flavours, Qtd is 1/3. The
            // children share the parent's Agora timestamp.
            saboresEsc.ForEach(l => item.MateriaPrima.Add(new VendasDet
            {
                CodigoProduto = l.CodigoPizzaSabor,
                nomeProduto = l.Sabor,
                CodTabPreco = 2,
                CodigoUsuario = Pedido.usuarioLogado.Codigo,
                Custo = l.CustoSabor,
                Venda = l.ValorSabor,
                TipoSaida = "P",
                Qtd = 1m / qtdSabores,
                QtdCom = 1m / qtdSabores,
                Agora = item.Agora,
                UnMedCom = "UN",
                UnMedTrib = "UN"
            }));

            Intent intent = new Intent();
            intent.PutExtra("itemPizzaLasanha", JsonConvert.SerializeObject(item));
            SetResult(Result.Ok, intent);
            Finish();
        }
    }
}
