/*
 * Edits an existing client or registers a new one, then hands the client on to whichever screen
 * the shared Pedido.activityOrigem names. OnCreate runs in a fixed order: CarregarIntent sets
 * pessoaAtual and pedidoAtual from the intent, InicializarComponentes binds the views,
 * preencherDadosCidadeUF fills the state and city spinners and applies the delivery layout, and
 * preencheDadosPessoa copies the client into the fields, overwriting the delivery placeholders.
 * Throughout the class, a null pessoaAtual marks a new client. Saving validates the name and
 * document, checks for duplicates on insert, writes the record locally with a sync marker in
 * CaminhoFoto and chooses the next activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Content.PM;
using Android.Runtime;
using Android.Views.InputMethods;
using DTO;
using Entidades;
using Extensions;
using GalvaVan.Helpers;
using GalvaVan.Misc;
using Newtonsoft.Json;


namespace GalvaVan
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class ActCadCliente : Activity //Clientes
    {
        /// <summary>
        /// Null means a new client is being registered; otherwise the form edits this record and
        /// saving updates it in place.
        /// </summary>
        private Pessoas pessoaAtual { get; set; }
        /// <summary>
        /// The order in progress, if the screen was opened with one; after saving it is forwarded
        /// with the client attached.
        /// </summary>
        private Entidades.Complex.Pedido pedidoAtual { get; set; }
        public List<Entidades.UFs> listaUFs { get; set; }
        /// <summary>
        /// Cities currently loaded into spCidade; the state handler compares its first entry's UF
        /// with the selected state before reloading.
        /// </summary>
        public List<cidades> listaCidades { get; set; }
        EditText txtNome, txtEndereco, txtNumero, txtBairro, txtCep, txtRgInsc, txtCpfCNPJ,
            txtDataNasc, txtCel, txtTel, txtPontoRef;
        Spinner spUF, spCidade;
        ImageButton btnGravar, btnCancelar, btnCalendar;
        /// <summary>
        /// Passed on unchanged to the next screen when not empty.
        /// </summary>
        string fileNameXML { get; set; }
        private AlertDialog msg;
        private AlertDialog.Builder builder;
        private int LarguraTela;
        private int AlturaTela;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.CadCliente);

            ActionBar.Hide();
           
            CarregarIntent();

            LarguraTela = this.Resources.DisplayMetrics.WidthPixels;
            AlturaTela = this.Resources.DisplayMetrics.HeightPixels;

            builder = new AlertDialog.Builder(this);
            msg = builder.Create();

            InicializarComponentes();
            preencherDadosCidadeUF();
            preencheDadosPessoa();
        }
        private void CarregarIntent()
        {
            // Missing extras become empty strings, so the Length checks here and in
            // BtnGravar_Click never meet null.
            string jsonPessoa = Intent.GetStringExtra("pessoaJson") ?? "";
            fileNameXML = Intent.GetStringExtra("fileNameXML") ?? "";
            string jsonItem = Intent.GetStringExtra("jsonItem") ?? "";

            if (jsonPessoa.Length > 0)
            {
                pessoaAtual = JsonConvert.DeserializeObject<Pessoas>(jsonPessoa);
            }
            // When both extras are present, the order's client replaces the person read above; if
            // that order has no client, pessoaAtual ends up null and the form treats it as new.
            if (jsonItem.Length > 0)
            {
                pedidoAtual = JsonConvert.DeserializeObject<Entidades.Complex.Pedido>(jsonItem);
                pessoaAtual = pedidoAtual.cliente;
            }
        }
        private void InicializarComponentes()
        {
            txtDataNasc = FindViewById<EditText>(Resource.Id.txtDataNasc);

            btnCalendar = FindViewById<ImageButton>(Resource.Id.btnCalendar);
            btnCalendar.Click += (sender, e) =>
            {
                DateTime day = DateTime.Today;
                // The picker's month is zero-based, so a day in March opens the picker on month 2.
                DatePickerDialog dialog = new DatePickerDialog(this, OnDateSet, day.Year, day.Month - 1, day.Day);
                // The picker's own earliest date, 1 Jan 1900, in milliseconds from 1970, so birth
                // dates before 1970 can be picked.
                dialog.DatePicker.MinDate = (long)(new DateTime(1900, 1, 1) - new DateTime(1970, 1, 1)).TotalMilliseconds;
                dialog.Show();
            };
            txtNome = FindViewById<EditText>(Resource.Id.txtNome);
            txtEndereco = FindViewById<EditText>(Resource.Id.txtEnderecoCad);
            txtNumero = FindViewById<EditText>(Resource.Id.txtNumero);
            txtPontoRef = FindViewById<EditText>(Resource.Id.txtpontoRef);
            txtBairro = FindViewById<EditText>(Resource.Id.txtBairro);
            txtCpfCNPJ = FindViewById<EditText>(Resource.Id.txtCpfCnpj);
            txtRgInsc = FindViewById<EditText>(Resource.Id.txtRgInsc);
            txtCep = FindViewById<EditText>(Resource.Id.txtCep);
            txtCel = FindViewById<EditText>(Resource.Id.txtCelular);
            txtTel = FindViewById<EditText>(Resource.Id.txtTelefone);
            spUF = FindViewById<Spinner>(Resource.Id.spUF);
            spCidade = FindViewById<Spinner>(Resource.Id.spCidade);
            // The cities follow the chosen state, so the city saved is one of that state.
            spUF.ItemSelected += (sender, e) =>
            {
                // When the loaded cities already belong to the selected state, the spinner and its
                // current city are left alone; an empty list always reloads.
                if (listaCidades.Count > 0 && listaCidades[0].UF == (String)spUF.SelectedItem)
                    return;
                listaCidades = new CidadeDTO().SelectList((String)spUF.SelectedItem);
                // Names are joined with ';' for SetAdapterStringSpinner, and the edited client's
                // city is preselected by IBGE code; for a new client pessoaAtual?. gives null, so
                // FindIndex returns -1.
                spCidade.SetAdapterStringSpinner(this, string.Concat(listaCidades.Select(l => l.Nome + ";")), listaCidades.FindIndex(l => l.CodigoIBGE == pessoaAtual?.CodigoIBGECidade));
            };
            btnGravar = FindViewById<ImageButton>(Resource.Id.btnGravarMesa);
            btnGravar.Click += BtnGravar_Click;
            btnCancelar = FindViewById<ImageButton>(Resource.Id.btnCancelarGrafica);
            btnCancelar.Click += BtnCancelar_Click;

        }
        private void preencherDadosCidadeUF()
        {
            // NORMAL and CALCADOS load every state, since the condition 1 = 1 matches all rows,
            // plus the cities of the issuer's state; other types offer only the issuer's own state
            // and city.
            if (myGlobal.myGetConfig.TipoPDV == tipoPDV.NORMAL || myGlobal.myGetConfig.TipoPDV == tipoPDV.CALCADOS)
            {
                listaUFs = new UF_DTO().SelectList("1", "=", "1");
                listaCidades = new CidadeDTO().SelectList(myGlobal.pessoaEmissor.UF);
            }
            else
            {
                listaUFs = new List<Entidades.UFs>();
                listaCidades = new List<cidades>();
                listaUFs.Add(new Entidades.UFs() { CodUF = myGlobal.pessoaEmissor.CodigoUF, UF = myGlobal.pessoaEmissor.UF, Nome = myGlobal.pessoaEmissor.UF });
                listaCidades.Add(new cidades() { CodigoIBGE = myGlobal.pessoaEmissor.CodigoIBGECidade, Nome = myGlobal.pessoaEmissor.nomeCidade, UF = myGlobal.pessoaEmissor.UF });
            }

            // Spinner items are one string of ';'-ended names, e.g. states SP and MG become
            // "SP;MG;".
            StringBuilder itensUF = new StringBuilder();
            listaUFs.ForEach(l =>
           {
               itensUF.Append(l.UF).Append(";");
           }
            );
            StringBuilder itensCidade = new StringBuilder();
            listaCidades.ForEach(l =>
            {
                itensCidade.Append(l.Nome).Append(";");
            }
            );

            int indUf = 0;
            int indCidade = 0;
            // A new client starts on the issuer's state and city, with the city matched by name;
            // an edited client is matched by its UF and its city's IBGE code. The city list still
            // holds the issuer's state at this point, so a client from another state gets no city
            // match until the state handler reloads the cities.
            if (pessoaAtual == null)
            {
                indUf = listaUFs.FindIndex(l => l.UF == myGlobal.pessoaEmissor.UF);
                indCidade = listaCidades.FindIndex(l => l.Nome == myGlobal.pessoaEmissor.nomeCidade);
            }
            else
            {
                indUf = listaUFs.FindIndex(l => l.UF == pessoaAtual.UF);
                indCidade = listaCidades.FindIndex(l => l.CodigoIBGE == pessoaAtual.CodigoIBGECidade);
            }
            spUF.SetAdapterStringSpinner(this, itensUF.ToString(), indUf);
            spCidade.SetAdapterStringSpinner(this, itensCidade.ToString(), indCidade);


            // Runs after the spinners are set and before preencheDadosPessoa, so an edited
            // client's stored values replace these placeholders.
            if (myGlobal.myGetConfig.TipoPDV == tipoPDV.DELIVERY)
            {
                OcultarCampos();
                SetDefaultValuesDelivery();
            }

        }
        /// <summary>
        /// Nothing is filled for a new client. The document field shows the CNPJ for a company and
        /// the CPF otherwise, and each '#' in a stored phone number is shown as a space.
        /// </summary>
        private void preencheDadosPessoa()
        {
            if(pessoaAtual == null)
            {
                return;
            }
            txtNome.Text = pessoaAtual.Nome;
            txtEndereco.Text = pessoaAtual.Endereco ?? "";
            txtNumero.Text = pessoaAtual.Numero ?? "";
            txtPontoRef.Text = pessoaAtual.PontoReferencia ?? "";
            txtBairro.Text = pessoaAtual.Bairro ?? "";
            txtCpfCNPJ.Text = pessoaAtual.PJ ? pessoaAtual.CNPJ : pessoaAtual.CPF;
            txtRgInsc.Text = pessoaAtual.RG ?? "";
            txtDataNasc.Text = pessoaAtual.DataNasc.ToString("dd/MM/yyyy");
            txtCep.Text = pessoaAtual.CEP ?? "";
            txtTel.Text = (pessoaAtual.TelComercial ?? "").Replace("#", " ");
            txtCel.Text = (pessoaAtual.Celular1 ?? "").Replace("#", " ");
            spUF = FindViewById<Spinner>(Resource.Id.spUF);
            spCidade = FindViewById<Spinner>(Resource.Id.spCidade);
        }


        /// <summary>
        /// Hides the document, birth date and postal code inputs that delivery does not collect.
        /// </summary>
        private void OcultarCampos()
        {
            TextView lblCpfCNPJ = FindViewById<TextView>(Resource.Id.lblCpfCNPJ);
            TextView lblRgInsc = FindViewById<TextView>(Resource.Id.lblRgInsc);
            TextView lblCep = FindViewById<TextView>(Resource.Id.lblCep);
            // Both the edit boxes and their labels get hidden.
            txtCpfCNPJ.Visibility = ViewStates.Invisible;
            this.txtRgInsc.Visibility = ViewStates.Invisible;
            this.txtDataNasc.Visibility = ViewStates.Invisible;
            this.txtCep.Visibility = ViewStates.Invisible;
            lblRgInsc.Visibility = ViewStates.Invisible;
            lblCep.Visibility = ViewStates.Invisible;
            btnCalendar.Visibility = ViewStates.Invisible;
        }
        private void SetDefaultValuesDelivery()
        {
            // These placeholders let saving go through: a one-character document such as "0" skips
            // the document checks in BtnGravar_Click.
            this.txtDataNasc.SetText("01/01/1899", TextView.BufferType.Normal);
            this.txtCpfCNPJ.SetText("0", TextView.BufferType.Normal);
            this.txtRgInsc.SetText("0", TextView.BufferType.Normal);
            this.txtCep.SetText("0", TextView.BufferType.Normal);
        }


        void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            // The date is written as the device culture's long date string and read back on save
            // by ToDateTime.
            this.txtDataNasc.Text = e.Date.ToLongDateString();
        }
        private void BtnCancelar_Click(object sender, EventArgs e)
        {
            // Resetting the shared origin keeps a later screen from acting on this abandoned flow.
            Pedido.activityOrigem = Pedido.ActivityOrigem.Indefinido;
            Finish();
        }
        private void BtnGravar_Click(object sender, EventArgs e)
        {
            // An empty name only moves focus to that field, and nothing is saved.
            if(txtNome.Text.Length == 0)
            {
                txtNome.RequestFocus();
                return;
            }

            // Single quotes are doubled because each value is wrapped in quotes for the lookup
            // criterion, e.g. O'X becomes 'O''X'.
            string ufSel = ((String)this.spUF.SelectedItem)?.Replace("'", "''");
            string cidadeSel = ((String)this.spCidade.SelectedItem)?.Replace("'", "''");
            Entidades.UFs uf = new UF_DTO().Select("UF", $"'{ufSel}'");
            // The city is looked up by its unescaped name in the selected state's list. Both this
            // lookup and the UF lookup must return a record, because their codes are read without
            // a check below.
            Entidades.cidades cidade = new CidadeDTO().SelectList((String)this.spUF.SelectedItem).Find(l => l.Nome == (String)this.spCidade.SelectedItem);

            // An unreadable birth date is saved as 1 Jan 1899.
            if (!this.txtDataNasc.Text.IsDate())
            {
                this.txtDataNasc.Text = "1-1-1899";
            }
            if (this.txtCpfCNPJ.Text.Length == 0)
            {
                this.txtCpfCNPJ.Text = "0";
            }
            // Exactly 14 characters counts as a company document (CNPJ); any other length,
            // including the "0" placeholder, counts as a person's CPF.
            bool pj = this.txtCpfCNPJ.Text.Length == 14;

            // A one-character document skips validation and the duplicate check entirely.
            if (this.txtCpfCNPJ.Text.Length > 1)
            {
                string docSel = this.txtCpfCNPJ.Text.Replace("'", "''");
                Entidades.Pessoas pessoa = null;
                // A valid document is looked up to find an already registered client; an invalid
                // one blocks only a new registration, while an edit saves it as typed.
                if (pj)
                {
                    if (this.txtCpfCNPJ.Text.ValidadeCnpj())
                    {
                        pessoa = new PessoaDTO().Select("CNPJ", $"'{docSel}'", 0);
                    }
                    else
                    {
                        if (pessoaAtual == null)
                        {
                            ExtensionMisc.AlertMsg("Erro", "CNPJ Inválido.", "OK", this, this.txtCpfCNPJ);
                            return;
                        }

                    }
                }
                else
                {
                    if (this.txtCpfCNPJ.Text.ValidadeCpf())
                    {
                        pessoa = new PessoaDTO().Select("CPF", $"'{docSel}'", 0);
                    }
                    else
                    {
                        if (pessoaAtual == null)
                        {
                            ExtensionMisc.AlertMsg("Erro", "CPF Inválido.", "OK", this, this.txtCpfCNPJ);
                            return;
                        }
                    }
                }
                // Duplicates are refused only for new clients, since an edited client can match
                // its own record.
                if (pessoaAtual == null)
                {
                    if (pessoa != null)
                    {
                        ExtensionMisc.AlertMsg("Atenção", "Cliente já cadastrado.", "OK", this);
                        return;
                    }
                }
            }

            // An edit starts from the stored client, so what the form doesn't show is kept.
            Pessoas cliente = pessoaAtual ?? new Pessoas() { CodRegimeTribut = 1, CodFamilia = 1, CodTipo = 1 };
            cliente.PJ = pj;
            cliente.Nome = this.txtNome.Text.LimparTexto();
            cliente.CNPJ = this.txtCpfCNPJ.Text;
            // For a company, the CPF field takes the first 11 characters of the 14-character CNPJ;
            // the CNPJ field gets the typed text in both cases.
            cliente.CPF = pj ? this.txtCpfCNPJ.Text.Substring(0, 11) : this.txtCpfCNPJ.Text;
            cliente.RG = this.txtRgInsc.Text;
            cliente.Endereco = this.txtEndereco.Text.LimparTexto();
            cliente.Numero = this.txtNumero.Text;
            cliente.Bairro = this.txtBairro.Text;
            cliente.CEP = this.txtCep.Text;
            cliente.PontoReferencia = this.txtPontoRef.Text;
            cliente.DataNasc = this.txtDataNasc.Text.ToDateTime();
            cliente.CodigoUF = uf.CodUF.ToObjectInt32();
            cliente.CodigoIBGECidade = cidade.CodigoIBGE;
            cliente.CodigoUsuario = Pedido.usuarioLogado.Codigo;
            cliente.TelComercial = this.txtTel.Text;
            cliente.Celular1 = this.txtCel.Text;

            bool atualizar = false;
            if (pessoaAtual != null)
            {
                atualizar = true;
            }

            if (atualizar)
            {
                // A null CaminhoFoto becomes empty so the Contains check cannot throw.
                pessoaAtual.CaminhoFoto = pessoaAtual.CaminhoFoto ?? "";
                // The CaminhoFoto field carries a pending-sync marker. A record still marked
                // INSERT_CLIENTE keeps that mark (cliente is pessoaAtual), so it is still sent as new.
                if (!pessoaAtual.CaminhoFoto.Contains("INSERT_CLIENTE"))
                {
                    cliente.CaminhoFoto = "UPDATE_CLIENTE";
                }
                // A failed update stops here with a message, and the screen stays open.
                if (!new PessoaDTO().Update(cliente))
                {
                    ExtensionMisc.AlertMsg("Atenção", "Não foi possível atualizar os dados.", "OK", this);
                    return;
                }
            }
            else
            {
                // Insert returns the stored record, and a Codigo of 0 marks failure, which is
                // handled below.
                cliente.CaminhoFoto = "INSERT_CLIENTE";
                cliente = new PessoaDTO().Insert(cliente);
            }

            // Origins that only needed a customer return early, resetting the shared flag so later
            // screens do not inherit it. A failed insert (Codigo 0) goes on to the message below.
            if(cliente.Codigo != 0 && Pedido.activityOrigem == Pedido.ActivityOrigem.CadastrarNovoCliente)
            {
                Pedido.activityOrigem = Pedido.ActivityOrigem.Indefinido;
                this.Finish();
                return;
            }

            // The credit screen gets the saved client back as "pessoaJson".
            if (cliente.Codigo != 0 && Pedido.activityOrigem == Pedido.ActivityOrigem.TelaCrediario)
            {
                Intent itCred = new Intent(this, typeof(ActMenuCrediario));
                Pedido.activityOrigem = Pedido.ActivityOrigem.Indefinido;
                string jsonPessoaCred = JsonConvert.SerializeObject(cliente);
                itCred.PutExtra("pessoaJson", jsonPessoaCred);
                StartActivity(itCred);
                this.Finish();
                return;
            }

            if (cliente.Codigo == 0)
            {
                ExtensionMisc.AlertMsg("ATENÇÃO!", "Erro ao tentar gravar dados.", "OK", this);
            }
            else
            {
                // ActGrafica is the default next screen; the two sales origins switch to ActVendas
                // and NovaVendaPDVCalcados switches to ActListaCalcados. The origin is not reset
                // on this path, so the next screen still sees it.
                Intent it = new Intent(this, typeof(ActGrafica));

                //Rodar aba de Vendas
                if (Pedido.activityOrigem == Pedido.ActivityOrigem.NovaVendaPDVNormal || 
                    Pedido.activityOrigem == Pedido.ActivityOrigem.TelaVenda)
                {
                    it = null;
                    it= new Intent(this, typeof(ActVendas));
                }

                if (Pedido.activityOrigem == Pedido.ActivityOrigem.NovaVendaPDVCalcados)
                {
                    it = null;
                    it = new Intent(this, typeof(ActListaCalcados));
                }

                // Opened with only a person or nothing, the client goes on in a new order, as the
                // client search does.
                pedidoAtual = pedidoAtual ?? new Entidades.Complex.Pedido();
                // The order's destination person code is set to the saved client's code.
                pedidoAtual.cab.CodPessoaDestina = cliente.Codigo;
                pedidoAtual.cliente = cliente;
                string jsonItem = JsonConvert.SerializeObject(pedidoAtual);
                it.PutExtra("jsonItem", jsonItem);
                if(fileNameXML.Length > 0) 
                {
                    it.PutExtra("fileNameXML", fileNameXML);
                }
                StartActivity(it);
                Finish();
            }
        }

        /// <summary>
        /// Back closes the form without saving; unlike Cancel, it leaves Pedido.activityOrigem
        /// unchanged.
        /// </summary>
        public override void OnBackPressed()
        {
            Finish();
        }

    }
}
