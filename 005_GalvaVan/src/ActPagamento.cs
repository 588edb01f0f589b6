/*
 * Records a payment against a customer's credit titles, either spread over all open titles or on
 * one title chosen in the list screen. OnCreate reads the customer, the optional title code and
 * the ListarTitulos flag, loads the titles and calls carregaConta, which shows the open balance,
 * fills the payment-form spinner and wires the save button. BtnGravar_Click checks the typed
 * amount against SaldoDevedor and the chosen form, reloads the titles, then updates paid totals
 * through CrediarioDTO and writes payment records through Vendasz_CrediarioDTO. The fields set in
 * carregaConta are read by the click handler, so that method has to run first.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using DTO;
using Entidades;
using ModelView;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GalvaVan.Helpers;
using GalvaVan.Misc;
using Extensions;

namespace GalvaVan
{
    [Activity(Label = "ActPagamento")]
    public class ActPagamento : Activity
    {
        List<ModelView.Contas01VM> contas = new List<ModelView.Contas01VM>();
        List<Entidades.FormasPgto> formasPgto = new List<Entidades.FormasPgto>();
        private int LarguraTela { get; set; }
        private int AlturaTela { get; set; }
        /// <summary>
        /// Title code from the list screen; 0 when opened from the menu.
        /// </summary>
        private int CodigoContaVM { get; set; }
        public bool ListarTitulos { get; set; }
        private Entidades.Pessoas pessoaAtual { get; set; }
        /// <summary>
        /// Open balance shown on screen and used as the upper bound for the typed amount.
        /// </summary>
        private decimal SaldoDevedor { get; set; }
        Spinner spFormaPgto;
        EditText txtDesconto, txtValoraPagar;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_pagamento);
            ActionBar.Hide();
            TextView tvTituloPagar = FindViewById<TextView>(Resource.Id.txtTitulo);
            string pessoaJson = Intent.GetStringExtra("pessoaJson") ?? "";
            // This screen expects the pessoaJson extra; every later step reads pessoaAtual.
            pessoaAtual = JsonConvert.DeserializeObject<Pessoas>(pessoaJson);
            CodigoContaVM = Intent.GetIntExtra("CodigoContaVM", 0);
            ListarTitulos = Intent.GetBooleanExtra("ListarTitulos", false);//true lista apenas o código da venda
            LarguraTela = Resources.DisplayMetrics.WidthPixels;
            AlturaTela = Resources.DisplayMetrics.HeightPixels;
            ImageButton btnVoltar = FindViewById<ImageButton>(Resource.Id.btnVoltarP);
            btnVoltar.SetBackgroundResource(Resource.Drawable.sair);
            btnVoltar.Click += BtnVoltar_Click;

            // With ListarTitulos the titles are loaded with the chosen code; otherwise 0 is
            // passed, as the list screen does.
            if (ListarTitulos)
            {
                tvTituloPagar.Text = "Pagar titulo";
                contas = new CrediarioDTO().carregaTitulos(pessoaAtual.Codigo, CodigoContaVM);//Mostrar os titulos para o cliente pagar, codigocliente e qtd de titulos a serem listado, listar tds ou apenas um
            }
            else
            {
                contas = new CrediarioDTO().carregaTitulos(pessoaAtual.Codigo, 0);
            }
            // Only the two totals are copied, since carregaConta reads nothing else from each
            // title.
            List<Contas01VM> contasLimpas = new List<Contas01VM>();
            for (int i = 0; i < contas.Count; i++)
            {
                contasLimpas.Add(new Contas01VM { TotalPago = contas[i].TotalPago, TotalTitulo = contas[i].TotalTitulo });
            }
            carregaConta(contasLimpas);//carrega os valores o cliente irar pagar
        }
        public override void OnBackPressed()
        {
            Finish();
        }
        void carregaConta(List<Contas01VM> conta)
        {
            // Fully paid titles are left out of both sums. Example: titles of 100 paid 40 and 50
            // paid 50 give TotalTitulo 100, TotalPago 40 and SaldoDevedor 60.
            decimal TotalPago = conta.Where(l => l.TotalPago < l.TotalTitulo).Sum(l => l.TotalPago);
            decimal TotalTitulo = conta.Where(l => l.TotalPago < l.TotalTitulo).Sum(l => l.TotalTitulo);
            SaldoDevedor = TotalTitulo - TotalPago;
            TextView txtNomeCliente = FindViewById<TextView>(Resource.Id.txtClienteVP);
            txtNomeCliente.Text = pessoaAtual.Nome;
            TextView txtSaldoCliente = FindViewById<TextView>(Resource.Id.txtSaldoDevedorP);
            // N2 formats with two decimals and the group separators of the current culture.
            txtSaldoCliente.Text = SaldoDevedor.ToString("N2");
            txtValoraPagar = FindViewById<EditText>(Resource.Id.txtValorTotalP);
            txtDesconto = FindViewById<EditText>(Resource.Id.txtDesconto);
            txtValoraPagar.FocusChange += TxtValor_FocusChange;
            txtDesconto.FocusChange += TxtValor_FocusChange;
            spFormaPgto = FindViewById<Spinner>(Resource.Id.spFormaPgto);

            formasPgto = new FormasPgtoDTO().Todos(true);
            // Form names are joined with a trailing semicolon, so two forms A and B give "A;B;",
            // and that string is what the spinner helper receives.
            StringBuilder myStrBuilder = new StringBuilder();
            for (int i = 0; i < formasPgto.Count; i++)
            {
                myStrBuilder.Append(formasPgto[i].Nome).Append(";");
            }
            ControlsHelper.SetAdapterStringSpinner(this.spFormaPgto, this, myStrBuilder.ToString(), 0, "");//preenche o spinner

            Button btnGravarValores = FindViewById<Button>(Resource.Id.butnGravarValorPgto);
            btnGravarValores.SetBackgroundColor(Color.Green);
            btnGravarValores.Click += BtnGravar_Click;
        }
        private void TxtValor_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            // On gaining focus the caret moves to the end of the text, so typing extends the
            // current value.
            if (e.HasFocus)
            {
                EditText editor = (EditText)sender;
                editor.SetSelection(editor.Text.Length);
            }
        }
        private void BtnGravar_Click(object sender, EventArgs e)
        {
            if (txtValoraPagar.Text.Trim().Length == 0)
            {
                ExtensionMisc.AlertMsg("ATENÇÃO", "Valor Pago não pode ser vazio.", "OK", this);
                return;
            }
            // This check uses the typed amount before any discount is taken off.
            if (txtValoraPagar.Text.ToDecimalAndroid() > SaldoDevedor)
            {
                ExtensionMisc.AlertMsg("ATENÇÃO", "Valor Pago não pode exceder o limite do Saldo Devedor.", "OK", this);
                return;
            }
            // The spinner entry is matched back to a payment form by name, so the form list and
            // the spinner must hold the same names; a code of 0 is treated as no form chosen.
            int codigoFormaPgto = formasPgto.FirstOrDefault(l => l.Nome == spFormaPgto.SelectedItem.ToString()).Codigo;
            if (codigoFormaPgto == 0)
            {
                ExtensionMisc.AlertMsg("ATENÇÃO", "Selecione a forma de pgto.", "OK", this);
                return;
            }

            // The discount is subtracted once from the typed amount here; the shares of the
            // pay-several branch below come out of this net value.
            decimal valor = txtValoraPagar.Text.ToDecimalAndroid() - txtDesconto.Text.ToDecimalAndroid();//valor pago
            Vendasz_Crediario crediario = new Vendasz_Crediario();
            bool gravar = false;
            bool atualizou = false;

            //1==trazer todos os titulos nao quitados do cliente e pagar em ordem quitar o primeiro e jogar o restante nos outros
            contas = new CrediarioDTO().carregaTitulos(pessoaAtual.Codigo, 0);
            if (!ListarTitulos)//pagar varios
            {
                decimal restante = valor;
                decimal pagoTitulo = 0;
                // Each pass of the for loop walks titles in list order, filling the earliest open
                // title first; the outer while repeats only while money is left and a title is
                // still open. Example: restante 150 against open balances 100 and 80 pays 100 to
                // the first and 50 to the second.
                while (restante > 0 && contas.Any(l => l.TotalPago < l.TotalTitulo))
                {
                    for (int i = 0; i < contas.Count; i++)
                    {
                        // Open balance of this title; fully paid ones give 0 or less and are
                        // skipped.
                        decimal conta = contas[i].TotalTitulo - contas[i].TotalPago;
                        if (conta <= 0)
                        {
                            continue;
                        }
                        if (restante >= conta)
                        {
                            // The whole open balance is paid, so the title becomes fully paid and
                            // that balance is the share this record carries.
                            contas[i].TotalPago = contas[i].TotalTitulo;
                            restante -= conta;
                            pagoTitulo = conta;
                        }
                        else
                        {
                            contas[i].TotalPago += restante;
                            pagoTitulo = restante;
                            restante = 0;
                        }
                        // The title's new TotalPago is written first, then one payment record
                        // holding just this title's share is inserted, giving one record per title
                        // touched.
                        atualizou = new CrediarioDTO().updateConta(contas[i].TotalPago, contas[i].Codigo);

                        crediario.CodigoOperacao = 2;
                        crediario.CodigoCab = contas[i].CodigoCab;
                        crediario.DataPgto = DateTime.Now;
                        crediario.Valor = pagoTitulo;
                        crediario.FormaPgto = codigoFormaPgto;
                        crediario.CodigoUsuario = Pedido.usuarioLogado.Codigo;
                        crediario.OBS = "SINCRONIZAR";
                        crediario.CodigoCaixa = myGlobal.myGetConfig.NumeroCaixa;
                        // With a discount the record uses operation 3; its share already has the
                        // discount taken out.
                        if (txtDesconto.Text.ToDecimalAndroid() > 0)
                        {
                            crediario.CodigoOperacao = 3;
                        }
                        gravar = new Vendasz_CrediarioDTO().Insert(crediario);
                        // Once the money runs out the for loop stops, and the while test then ends
                        // on restante 0.
                        if (restante == 0)//se atingiu o restante mas nao chegou na ultima posicao 
                        {
                            break;
                        }
                    }
                }
                // The success message depends on the result of the last insert.
                if (gravar)
                {
                    ExtensionMisc.AlertMsg("ATENÇÃO", "DADOS GRAVADOS COM SUCESSO", "OK", this);
                    Finish();
                }
            }
            else//pagar unico
            {
                // Here the titles are loaded with the chosen title code; the loop keeps the values
                // of its last entry.
                contas = new CrediarioDTO().carregaTitulos(pessoaAtual.Codigo, CodigoContaVM);
                decimal valorantes = 0;
                for (int i = 0; i < contas.Count; i++)
                {
                    crediario.CodigoOperacao = 2;
                    crediario.CodigoCab = contas[i].CodigoCab;
                    crediario.DataPgto = DateTime.Now;
                    // The record value is the typed amount; with a discount it becomes typed minus
                    // discount, under operation 3.
                    crediario.Valor = txtValoraPagar.Text.ToDecimalAndroid();
                    crediario.FormaPgto = codigoFormaPgto;
                    crediario.CodigoUsuario = Pedido.usuarioLogado.Codigo;
                    crediario.OBS = "SINCRONIZAR";
                    crediario.CodigoCaixa = myGlobal.myGetConfig.NumeroCaixa;
                    if (txtDesconto.Text.ToDecimalAndroid() > 0)
                    {
                        crediario.Valor = txtValoraPagar.Text.ToDecimalAndroid() - txtDesconto.Text.ToDecimalAndroid();
                        crediario.CodigoOperacao = 3;
                    }
                    valorantes = contas[i].TotalPago;
                }
                gravar = new Vendasz_CrediarioDTO().Insert(crediario);

                // The new TotalPago is the net amount plus what was already paid. Example: 40
                // already paid, 30 typed and 5 discount give a record of 25 with operation 3 and
                // updateConta(65, CodigoContaVM).
                valor += valorantes;
                atualizou = new CrediarioDTO().updateConta(valor, CodigoContaVM);
                // In this branch success follows the result of the title update, not the insert.
                if (atualizou)
                {
                    ExtensionMisc.AlertMsg("ATENÇÃO", "DADOS GRAVADOS COM SUCESSO", "OK", this);
                    Finish();
                }
            }
        }
        private void BtnVoltar_Click(object sender, EventArgs e)
        {
            Finish();
        }
    }
}
