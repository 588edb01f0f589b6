/*
 * Runs the app's login screen, which also drives the first local database setup and the later data
 * syncs with the server. OnCreate asks for storage permission on newer Android versions, and
 * InicializarComponentes runs either straight away or from OnRequestPermissionsResult once the
 * permission is granted. InicializarComponentes loads the local and server configuration, starts a
 * full sync when the local sales-operation table is empty or unreadable, and may log in
 * automatically. The login button either authenticates at once or first offers SincronizarInfo,
 * which uploads pending records, downloads catalogs into SQLite and then calls AutenticaUsuario.
 * The two flags below and the static myGlobal and Pedido members are shared by all of these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Android.OS;
using DTO;
using Entidades;
using Extensions;
using System.IO;
using ModelView;
using GalvaVan.Misc;
using GalvaVan.Request;
using DTO.AcessoDados;

namespace GalvaVan
{
    /// <summary>
    /// MainLauncher makes this the screen the launcher opens, and SingleTop reuses the instance
    /// when it is relaunched while already on top instead of stacking a second login screen.
    /// </summary>
    [Activity(Label = "misaTo", MainLauncher = true, Icon = "@drawable/mainpdv", ScreenOrientation = ScreenOrientation.Portrait,
   LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
    public class ActLogin : Activity
    {
        EditText txtSenha, txtUsuario;
        Button btnLogar;
        LinearLayout imgFundo;

        /// <summary>
        /// Screen width in pixels, read once in InicializarComponentes to size the strip that holds
        /// the settings button.
        /// </summary>
        int LarguraTela;
        /// <summary>
        /// True when the local database had no sales operations or could not be read.
        /// SincronizarInfo then skips the server ping and the city filter and does not log in when
        /// it ends, and the login button goes straight to AutenticaUsuario.
        /// </summary>
        bool PrimeiraSincronizacao;
        /// <summary>
        /// Re-entry guard for SincronizarInfo. It is set before the first await there, so
        /// InicializarComponentes, which continues while a first sync runs, sees it and skips the
        /// saved-password auto-login.
        /// </summary>
        bool Sincronizando;

        /// <summary>
        /// On Android 6.0 and later (SdkInt above LollipopMr1), a denied write-storage permission
        /// triggers a request for both storage permissions, and the method returns. On older
        /// versions the permissions come with installation, so the screen is built at once.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            if (Build.VERSION.SdkInt > BuildVersionCodes.LollipopMr1)
            {
                if (CheckSelfPermission(Android.Manifest.Permission.WriteExternalStorage) == Permission.Denied)
                {
                    var permissions = new string[] { Android.Manifest.Permission.WriteExternalStorage, Android.Manifest.Permission.ReadExternalStorage };
                    RequestPermissions(permissions, 0);
                    // Returning here keeps the screen from being built before the user answers.
                    // Otherwise the config read under /sdcard would fail and end in the permission
                    // alert.
                    return;
                }
            }

            InicializarComponentes();
        }

        /// <summary>
        /// Declared async void, so OnCreate and OnRequestPermissionsResult cannot await it. Each
        /// await hands control back to the UI loop, and any return leaves the screen only partly
        /// set up, with the buttons already wired.
        /// </summary>
        public async void InicializarComponentes()
        {
            ActionBar.Hide();
            SetContentView(Resource.Layout.ActLogin);

            imgFundo = FindViewById<LinearLayout>(Resource.Id.LinearImagemFundo);

            var context = ApplicationContext;
            // Version name and code are only used for the status label at the end.
            string versionName = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
            int versionCode = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionCode;

            LarguraTela = Resources.DisplayMetrics.WidthPixels;

            // The strip's width comes from the screen width through Extension.ConvertPXtoPercent
            // with 100, and its height is a fixed 100 pixels. SetMargins takes left, top, right,
            // bottom, so this gives 5 pixels above and to the right.
            LinearLayout.LayoutParams LayoutParamsEmpresa = new LinearLayout.LayoutParams(Extension.ConvertPXtoPercent(LarguraTela, 100), 100);
            LayoutParamsEmpresa.SetMargins(0, 5, 5, 0);

            var LinearConfig = FindViewById<LinearLayout>(Resource.Id.LinearConfigLogin);
            LinearConfig.LayoutParameters = LayoutParamsEmpresa;

            // The settings button is built in code rather than in the layout and added to that
            // strip. It opens ActConfig.
            var btnConfig = new ImageButton(this);
            btnConfig.SetBackgroundResource(Resource.Mipmap.ic_settings);
            btnConfig.Click += btnConfig_Click;

            LinearConfig.AddView(btnConfig);

            txtUsuario = FindViewById<EditText>(Resource.Id.editUsuario);
            txtSenha = FindViewById<EditText>(Resource.Id.editSenha);
            txtSenha.InputType = InputTypes.ClassText | InputTypes.TextVariationPassword;

            btnLogar = FindViewById<Button>(Resource.Id.btnEntrar);
            btnLogar.Click += btnLogar_Click;

            config Configuracao;

            try
            {
                // The folder under shared storage is created before the XML read so that a first
                // run does not fail for lack of the directory.
                var Diretorio = "/sdcard/VirtualStore/";
                if (!Directory.Exists(Diretorio))
                {
                    Directory.CreateDirectory(Diretorio);
                }

                // A config without a server address means the device was never set up. The login
                // screen closes and ActConfig opens instead.
                Configuracao = new Miscelania().LerXML(new config(), "");
                if (Configuracao.ipServidor == null || Configuracao.ipServidor == "")
                {
                    this.Finish();
                    Intent intent = new Intent(this, typeof(ActConfig));
                    this.StartActivity(intent);
                    return;
                }
            }
            catch (Exception ex)
            {
                ExtensionMisc.AlertMsg("Alerta de Permissão", "Configure a permissão de armazenamento deste aplicativo no seu dispositivo.", "OK", this);
                return;
            }

            if (Configuracao == null)
                return;

            myGlobal.myConfig = Configuracao;
            // The terminal number stored as text in the config is converted through
            // ToDecimalAndroid and ToObjectInt32 and kept statically on Pedido for later orders.
            Pedido.nTerminal = Configuracao.nTerminal.ToDecimalAndroid().ToObjectInt32();

            #region Obter myConfig Servidor

            try
            {
                // The server config is requested only when there is no cached getConfig.xml.
                // CallWS reports failures by returning a MsgError object rather than throwing, so
                // the result's type is checked.
                if (!File.Exists("/sdcard/VirtualStore/getConfig.xml"))
                {
                    dynamic _myServerConfig = await new CallWS(this, 30).Get<Config.getConfig>("myConfig/consulta");

                    if (_myServerConfig.GetType() == typeof(MsgError))
                    {
                        ExtensionMisc.AlertMsg("Falha de rede", "Erro ao contatar o servidor. (getConfig)", "OK", this);
                        return;
                    }
                    else
                    {
                        myGlobal.myGetConfig = _myServerConfig;
                    }
                }
            }
            catch (Exception ex)
            {
                ExtensionMisc.AlertMsg("Erro", ex.Message, "OK", this);
                return;
            }
            #endregion

            #region Validar banco de dados

            try
            {
                // An empty sales-operation table marks a device that has never synced. If the
                // query throws, the database is created first and the same first sync follows.
                // SincronizarInfo is async void and is not awaited, so this method goes on while
                // the sync's progress dialog is showing.
                if (new VendasCabDTO().Todos_VC_OP().Count == 0)
                {
                    PrimeiraSincronizacao = true;
                    SincronizarInfo(this);
                }
            }
            catch (Exception)
            {
                new mySQLite().CriarDatabase();
                PrimeiraSincronizacao = true;
                SincronizarInfo(this);
            }

            #endregion

            // When the cached file exists, it replaces whatever was fetched above, so the file on
            // disk takes precedence over the copy in memory.
            if (File.Exists("/sdcard/VirtualStore/getConfig.xml"))
            {
                myGlobal.myGetConfig = new Miscelania().LerXML(new Config.getConfig(), "");
            }


            // Only three PDV types change the background. AGENDA and any other value keep the
            // layout's default.
            switch (myGlobal.myGetConfig.TipoPDV)
            {
                case tipoPDV.RESTAURANTE:
                    imgFundo.SetBackgroundResource(Resource.Drawable.fundorestaurante);
                    break;
                case tipoPDV.PDV:
                    imgFundo.SetBackgroundResource(Resource.Drawable.fundosalao);
                    break;
                case tipoPDV.CALCADOS:
                    imgFundo.SetBackgroundResource(Resource.Drawable.clothesbackground);
                    break;
            }

            myGlobal.myConfig = Configuracao;

            if (myGlobal.myConfig != null)
            {
                // The last user name is filled in and the focus moved to the password, so only the
                // password needs typing.
                if (myGlobal.myConfig.ultimoUsuarioLogado != null && myGlobal.myConfig.ultimoUsuarioLogado.Length > 0)
                {
                    txtUsuario.Text = myGlobal.myConfig.ultimoUsuarioLogado;
                    txtSenha.RequestFocus();
                }
                // Auto-login needs a stored password and no sync in progress. AutenticaUsuario
                // saves an empty ultimaSenha, so after a login through this screen the stored
                // value no longer triggers this branch.
                if (myGlobal.myConfig.ultimaSenha != null && myGlobal.myConfig.ultimaSenha.Length > 0 && Sincronizando == false)
                {
                    txtSenha.Text = myGlobal.myConfig.ultimaSenha;
                    // The handler is called directly with null arguments, which it never reads.
                    btnLogar_Click(null, null);
                }
            }

            TextView lblStatus = FindViewById<TextView>(Resource.Id.Status);
            // For example, version name "1.4" and code 12 give "Versão: 1.4.12".
            string msg = String.Format("Versão: {0}.{1}", versionName, versionCode);
            lblStatus.SetText(msg, TextView.BufferType.Normal);
        }

        /// <summary>
        /// Only answers where the first permission is write-external-storage are handled, matching
        /// the array order built in OnCreate. A grant rebuilds the screen and a denial closes it.
        /// The read permission's result at index 1 is not inspected.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            if (permissions[0].ToLower().Contains("write_external_storage"))
            {
                if (grantResults[0] == Permission.Granted)
                    InicializarComponentes();
                else
                    Finish();
            }
        }

        /// <summary>
        /// The activity finishes after starting ActConfig, so Back from the settings does not
        /// return to this instance.
        /// </summary>
        void btnConfig_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(ActConfig));
            StartActivity(intent);
            Finish();
        }

        /// <summary>
        /// Yes runs SincronizarInfo and No runs AutenticaUsuario. The returned Task is only a
        /// 3-second delay, unrelated to the dialog, so awaiting it does not wait for the user's
        /// choice.
        /// </summary>
        public Task PerguntaSincronizar ()
        {   
            AlertDialog alert;
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            alert = builder.Create();

            builder.SetTitle("Atenção");
            builder.SetMessage("Sincronizar dados ?");
            builder.SetPositiveButton("Sim", new EventHandler<DialogClickEventArgs>((c, d) =>
            {
                SincronizarInfo(this);
            }));

            builder.SetNegativeButton("Não", new EventHandler<DialogClickEventArgs>((c, d) =>
            {
                AutenticaUsuario();
            }));

            builder.Show();
            return Task.Delay(3000);
        }

        void CarregarImagensEmAdaptar()
        {
        }



        /// <summary>
        /// The user name is trimmed and upper-cased, but the password is passed exactly as typed.
        /// On failure the login button hidden by btnLogar_Click is shown again. On success the user
        /// is stored on Pedido, the config is saved and the start screen for the PDV type opens.
        /// </summary>
        void AutenticaUsuario()
        {
            Usuarios login = new UsuarioDTO().Autenticar(txtUsuario.Text.Trim().ToUpper(), txtSenha.Text);

            if (login == null)
            {
                ExtensionMisc.AlertMsg("ATENÇÃO!", "Dados inválidos.", "OK", this);
                btnLogar.Visibility = ViewStates.Visible;
                txtUsuario.RequestFocus();
                return;
            }

            myGlobal.pessoaEmissor = new PessoaDTO().Select("", "", 1);

            // The field takes the name returned by the database, so the saved ultimoUsuarioLogado
            // is that stored name rather than what was typed.
            txtUsuario.Text = login.Nome;

            Pedido.usuarioLogado = login;
            myGlobal.myConfig.ultimoUsuarioLogado = txtUsuario.Text;
            // The password is not kept: config.xml is on shared storage, readable by other apps.
            myGlobal.myConfig.ultimaSenha = "";

            // The config is written before trabalharOnline is set below, so that flag changes only
            // in memory here.
            new Miscelania().GravarXML(myGlobal.myConfig, "", "");

            // RESTAURANTE and AGENDA work online, while PDV and CALCADOS both open ActInicioPDV
            // offline. A type matching none of these opens nothing, yet the screen still finishes.
            if (myGlobal.myGetConfig.TipoPDV == tipoPDV.RESTAURANTE)
            {
                myGlobal.myConfig.trabalharOnline = true;
                Intent intent = new Intent(this, typeof(ActInicioRestaurante));
                this.StartActivity(intent);
            }

            if (myGlobal.myGetConfig.TipoPDV == tipoPDV.PDV)
            {
                myGlobal.myConfig.trabalharOnline = false;
                Intent intent = new Intent(this, typeof(ActInicioPDV));
                this.StartActivity(intent);
            }

            if (myGlobal.myGetConfig.TipoPDV == tipoPDV.AGENDA)
            {
                myGlobal.myConfig.trabalharOnline = true;
                Intent intent = new Intent(this, typeof(ActAgendamentos));
                this.StartActivity(intent);
            }

            if (myGlobal.myGetConfig.TipoPDV == tipoPDV.CALCADOS)
            {
                myGlobal.myConfig.trabalharOnline = false;
                Intent intent = new Intent(this, typeof(ActInicioPDV));
                this.StartActivity(intent);
            }
            // Finishing keeps the login screen off the back stack behind the start screen.
            Finish();
        }

        /// <summary>
        /// Both helpers show a toast of the form "Sincronizando ( n / 15)" with a fixed total of
        /// 15. Progresso posts it to the UI thread, and UpdateProgresso shows it directly on the
        /// given activity's base context.
        /// </summary>
        private async Task Progresso(int numStatus)
        {
            RunOnUiThread(() =>
            {
                Toast.MakeText(this, string.Format("Sincronizando ( {0} / 15) ", numStatus), ToastLength.Long).Show();
            });
        }

        public void UpdateProgresso(int numStatus, Activity context)
        {
            Toast.MakeText(context.BaseContext, string.Format("Sincronizando ( {0} / 15) ", numStatus), ToastLength.Long).Show();
            Task.Delay(100);
        }

        /// <summary>
        /// Uploads pending local changes, downloads every table, and writes them into SQLite only
        /// if every download succeeded. AcessoExterno true means the caller is another screen, so
        /// the login button is left alone and no login follows. contexto hosts the dialogs.
        /// </summary>
        public async void SincronizarInfo(Context contexto, bool AcessoExterno = false)
        {
            // A second call while a sync runs returns at once without any message.
            if (Sincronizando)
                return;

            String msgError = "";
            String UrlCidades = "";
            // Later syncs first check that the server answers. For RESTAURANTE the city download
            // is then limited with "?UF=BA", while a first sync and other types fetch every city.
            if (PrimeiraSincronizacao == false)
            {
                if (!PingServer.ServidorAtivo())
                {
                    ExtensionMisc.AlertMsg("Atenção", "Não foi possível contatar o servidor.", "OK", contexto);

                    if (AcessoExterno == false)
                    {
                        btnLogar.Visibility = ViewStates.Visible;
                    }
                    return;
                }
                else
                {
                    UrlCidades = (myGlobal.myGetConfig.TipoPDV == tipoPDV.RESTAURANTE ? "?UF=BA" : "");
                }
            }


            // The dialog cannot be cancelled, so the user waits for the sync to end. Each short
            // Task.Delay after SetMessage yields to the UI loop so the new stage text gets drawn.
            var pd = new ProgressDialog(contexto);
            pd.SetCancelable(false);
            pd.SetTitle("Por favor aguarde ...");
            pd.Indeterminate = true;
            pd.SetMessage("Aplicativo sincronizando as informações com o servidor! ");
            pd.Show();

            // This client, built with 10, serves the small requests. The larger lists each use a
            // new CallWS built with 2000.
            CallWS ws = new CallWS(this, 10);

            try
            {
                Sincronizando = true;

                // Pending payment titles are read before sending. They are deleted locally only
                // when the server's reply contains the success text checked further down.
                var Titulos = new Vendasz_CrediarioDTO().SelectList("SINCRONIZAR");

                dynamic _Produtos = null;
                dynamic _TBC = null;
                dynamic _TBD = null;
                dynamic _Familias = null;
                dynamic _Categorias = null;
                dynamic _Contas = null;
                dynamic _MatPrimaComposicao = null;
                dynamic _Mesas = null;


                try
                {
                    //Envio de Crediarios
                    pd.SetMessage("Enviando titulos ...");
                    await Task.Delay(100);
                    _Contas = await ws.Post<List<Vendasz_Crediario>>("Conta/inserePgtoCrediario", Titulos, false);


                    pd.SetMessage("Enviando pessoas ...");
                    await Task.Delay(100);
                    // CaminhoFoto serves as a queue marker here. People marked INSERT_CLIENTE or
                    // UPDATE_CLIENTE are sent, inserts first.
                    var pessoas = new PessoaDTO().SelectList("CaminhoFoto", "=", " 'INSERT_CLIENTE'");
                    pessoas.AddRange(new PessoaDTO().SelectList("CaminhoFoto", "=", " 'UPDATE_CLIENTE'"));

                    if (pessoas.Count > 0)
                    {
                        // The reply is matched to the sent list by position. Entry i updates
                        // pessoas[i] only when its CaminhoFoto is "OK", clearing the marker and
                        // taking the server's Codigo, CPF and CNPJ. For example, with two sent and
                        // a reply whose second entry is not "OK", only the first is updated and
                        // the second keeps its marker for the next sync.
                        var retorno = await ws.Post<List<Pessoas>>("pessoas/crudpessoa", pessoas, true);
                        if (retorno.GetType() == typeof(List<Pessoas>))
                        {
                            var count = 0;

                            List<Entidades.Pessoas> _pessoas = retorno;
                            _pessoas.ForEach(l =>
                            {
                                if(l.CaminhoFoto == "OK")
                                {
                                    pessoas[count].CaminhoFoto = null;
                                    pessoas[count].Codigo = l.Codigo;
                                    pessoas[count].CPF = l.CPF;
                                    pessoas[count].CNPJ = l.CNPJ;
                                    new PessoaDTO().Update(pessoas[count]);
                                }
                                count += 1;
                            });
                        }
                    }

                    new ActConfig().InstalarAmbiente(false);

                    #region Obtendo Produtos, Categorias, Matemática de preço e mais --
     
                    //Produtos e matéria-prima
                    pd.SetMessage("Obtendo Produtos ...");
                    await Task.Delay(100);

                    // Each Get returns either the typed list or a MsgError, and these are checked
                    // all together below, so a failed request does not stop the later ones.
                    _Produtos = await new CallWS(this, 2000).Get<List<Produtos>>("produtos/consulta?todos=true");

                    _Familias = await ws.Get<List<ProdutosFamilia>>("produtos/familias");
                    _Categorias = await ws.Get<List<ProdutosCategorias>>("produtos/categorias");
                    _Mesas = await ws.Get<List<Mesas>>("mesas/consulta?todos=true");

                    pd.SetMessage("Obtendo Preços ...");
                    await Task.Delay(100);
                    _TBC = await ws.Get<List<ProdutosTBPrecoCab>>("produtos/tabpreco");
                    _TBD = await new CallWS(this, 2000).Get<List<ProdutosTBPrecoDet>>("produtos/precos");

                    pd.SetMessage("Obtendo Composições ...");
                    await Task.Delay(100);
                    _MatPrimaComposicao = await new CallWS(this, 2000).Get<List<Produtos_MatPrimaComposicao>>("produtos/ObterComposicaoProduto");

                    #endregion
                }
                catch (Exception e)
                {
                    throw;
                }


                //Pessoas
                pd.SetMessage("Obtendo Pessoas ...");
                await Task.Delay(50);
                dynamic _Pessoas = await new CallWS(this, 2000).Get<List<Pessoas>>("pessoas/consultaTodos");
                dynamic _PessoasFam = await new CallWS(this, 2000).Get<List<PessoasFamilia>>("pessoas/todosTiposFamilia");
                dynamic _PessoasTipo = await new CallWS(this, 2000).Get<List<PessoasTipo>>("pessoas/todosTiposPessoa");
                dynamic _FP = await ws.Get<List<FormasPgto>>("formaspgto/consulta");

                //Cidade
                pd.SetMessage("Obtendo Cidades ...");
                await Task.Delay(50);
                dynamic _UF = await ws.Get<List<UFs>>("cidades/ufs");
                dynamic _Cidades = await new CallWS(this, 2000).Get<List<cidades>>("cidades/consulta" + UrlCidades);

                //Usuários
                pd.SetMessage("Obtendo Usuários ...");
                await Task.Delay(50);

                dynamic _Usuarios = await ws.Get<List<Usuarios>>("usuarios/todos");

                dynamic _UsuariosFuncao = await ws.Get<List<UsuariosFuncao>>("usuarios/funcoes");
                dynamic _myConfig = await ws.Get<Config.getConfig>("myConfig/consulta");
                dynamic _VendasCabOP = await ws.Get<List<VendasCab_Operacoes>>("vendasCab/todasOP");
                dynamic _Crediario = await new CallWS(this, 2000).Get<List<Contas01VM>>("crediario/consulta");

                //Endereco
                pd.SetMessage("Obtendo Endereços ...");
                await Task.Delay(50);
                dynamic _Endereco = await ws.Get<List<Endereco>>("Enderecos/consulta");
                dynamic _EnderecoTipo = await ws.Get<List<EnderecoTipo>>("Enderecos/consultaTipo");

                // Collects every download failure so that one alert can list them all.
                StringBuilder Erros = new StringBuilder();

                dynamic _Imagens;
                // Only CALCADOS downloads images. Every subfolder of Imagens is deleted first,
                // while files lying directly in Imagens stay, and each image is then written to
                // the subfolder named by its Pasta.
                if (myGlobal.myGetConfig.TipoPDV == tipoPDV.CALCADOS)
                {
                    pd.SetMessage("Obtendo Imagens ...");
                    await Task.Delay(100);
                    _Imagens = await new CallWS(this, 2000).Get<List<ImgFile>>("produtos/obterimgCalcados");

                    if (_Imagens.GetType() == typeof(MsgError))
                    {
                        Erros.Append("Erro ao obter Imagens: " + ((MsgError)_Imagens).Descricao);
                    }
                    else
                    {
                        List<ImgFile> imagens = (List<ImgFile>)_Imagens;
                        String local = "/sdcard/VirtualStore/Imagens/";
                        if (Directory.Exists(local))
                        {
                            String[] directories = Directory.GetDirectories(local);
                            foreach (String directory in directories)
                            {
                                Directory.Delete(directory, true);
                            }
                        }
                        else
                        {
                            Directory.CreateDirectory(local);
                        }

                        for (int i = 0; i < imagens.Count; i++)
                        {
                            local = "/sdcard/VirtualStore/Imagens/" + imagens[i].Pasta;

                            // Entries whose folder or file name from the server would resolve
                            // outside the Imagens folder are skipped. For example, a Pasta of
                            // "../x" is skipped.
                            if (!DentroDaPasta(local, "/sdcard/VirtualStore/Imagens/") ||
                                !DentroDaPasta(local + "/" + imagens[i].FileName, "/sdcard/VirtualStore/Imagens/"))
                            {
                                continue;
                            }

                            if (!Directory.Exists(local))
                            {
                                Directory.CreateDirectory(local);

                            }

                            //Preparar Tamanho das imagens //
                            using (Bitmap BMP = BitmapFactory.DecodeByteArray(imagens[i].BytesImg, 0, imagens[i].BytesImg.Length))
                            {
                                int width = Extension.ConvertPXtoPercent(BMP.Width, 30);
                                int height = Extension.ConvertPXtoPercent(BMP.Height, 30);

                                byte[] imagem = ExtensionMisc.ResizeImageAndroid(imagens[i].BytesImg, width, height);

                                // local now includes the file name. It is rebuilt from the base
                                // path at the start of the next iteration.
                                local += "/" + imagens[i].FileName;
                                File.WriteAllBytes(local, imagem);
                            }

                        }
                    }
                }

                //Response Error
                if (_VendasCabOP.GetType() == typeof(MsgError))
                    Erros.Append("_VendasCabOP: " + ((MsgError)_VendasCabOP).Descricao);
                if (_EnderecoTipo.GetType() == typeof(MsgError))
                    Erros.Append("_EnderecoTipo: " + ((MsgError)_EnderecoTipo).Descricao);
                if (_Categorias.GetType() == typeof(MsgError))
                    Erros.Append("_Categorias: " + ((MsgError)_Categorias).Descricao);
                if (_Produtos.GetType() == typeof(MsgError))
                    Erros.Append("_Produtos: " + ((MsgError)_Produtos).Descricao);
                if (_TBC.GetType() == typeof(MsgError))
                    Erros.Append("_TBC: " + ((MsgError)_TBC).Descricao);
                if (_TBD.GetType() == typeof(MsgError))
                    Erros.Append("_TBD: " + ((MsgError)_TBD).Descricao);
                if (_Mesas.GetType() == typeof(MsgError))
                    Erros.Append("_Mesas: " + ((MsgError)_Mesas).Descricao);
                if (_Pessoas.GetType() == typeof(MsgError))
                    Erros.Append("_Pessoas: " + ((MsgError)_Pessoas).Descricao);
                if (_PessoasFam.GetType() == typeof(MsgError))
                    Erros.Append("_PessoasFam: " + ((MsgError)_PessoasFam).Descricao);
                if (_PessoasTipo.GetType() == typeof(MsgError))
                    Erros.Append("_PessoasTipo: " + ((MsgError)_PessoasTipo).Descricao);
                if (_FP.GetType() == typeof(MsgError))
                    Erros.Append("_FP: " + ((MsgError)_FP).Descricao);
                if (_UF.GetType() == typeof(MsgError))
                    Erros.Append("_UF: " + ((MsgError)_UF).Descricao);
                if (_Cidades.GetType() == typeof(MsgError))
                    Erros.Append("_Cidades: " + ((MsgError)_Cidades).Descricao);
                if (_Usuarios.GetType() == typeof(MsgError))
                    Erros.Append("_Usuarios: " + ((MsgError)_Usuarios).Descricao);
                if (_UsuariosFuncao.GetType() == typeof(MsgError))
                    Erros.Append("_UsuariosFuncao: " + ((MsgError)_UsuariosFuncao).Descricao);
                if (_myConfig.GetType() == typeof(MsgError))
                    Erros.Append("_myConfig: " + ((MsgError)_myConfig).Descricao);
                if (_Endereco.GetType() == typeof(MsgError))
                    Erros.Append("_Endereco: " + ((MsgError)_Endereco).Descricao);
                if (_Crediario.GetType() == typeof(MsgError))
                    Erros.Append("_Crediario: " + ((MsgError)_Crediario).Descricao);
                // The payment upload's error text is appended without a prefix. On success, the
                // pending titles are deleted only when the reply contains "pagamentos inseridos
                // com sucesso".
                if (_Contas.GetType() == typeof(MsgError))
                {
                    Erros.Append(((MsgError)_Contas).Descricao);
                }
                else
                {
                    if (_Contas.ToString().ToLower().Contains("pagamentos inseridos com sucesso"))
                    {
                        new Vendasz_CrediarioDTO().DeleteSincronizar("SINCRONIZAR");
                    }
                }

                // Any download failure stops the sync before anything is written, so the local
                // tables stay as they were.
                if (Erros.ToString().Length > 0)
                {
                    pd.Dismiss();
                    pd.Dispose();
                    pd = null;

                    ExtensionMisc.AlertMsg("Atenção", "Falha ao tentar CAPTURAR Dados. Por favor, tente novamente!\r\n Detalhes: " + Erros
                        , "OK", contexto);

                    if (AcessoExterno == false)
                    {
                        btnLogar.Visibility = ViewStates.Visible;
                    }
                    Sincronizando = false;

                    return;
                }

                // Each InsertList returns false on failure. Later writes still run, so after a
                // failure some tables may hold new data and others old.
                bool Erro = false;

                pd.SetMessage("Salvando Produtos ...");
                await Task.Delay(50);
                //MATERIA PRIMA COMPOSIÇÃO 
                if (_MatPrimaComposicao != null)
                    if (!new Produtos_MatPrimaComposicaoDTO().InsertList(_MatPrimaComposicao))
                        Erro = true;
                //Atualiza o SQLite (APP)
                if (!new ProdutoFamiliaDTO().InsertList(_Familias))
                    Erro = true;
                if (!new ProdutoCategoriasDTO().InsertList(_Categorias))
                    Erro = true;
                if (!new ProdutoTBPrecoCabDTO().InsertList(_TBC))
                    Erro = true;
                if (!new ProdutoTBPrecoDetDTO().InsertList(_TBD))
                    Erro = true;
                if (!new ProdutoDTO().InsertList(_Produtos))
                    Erro = true;
                // The stock just received leaves out the items of the orders still in progress.
                new ProdutoDTO().AtualizarCampoEstoque();
                if (!new MesasDTO().InsertList(_Mesas))
                    Erro = true;
                if (!new CrediarioDTO().InsertList(_Crediario))
                    Erro = true;


                pd.SetMessage("Salvando Pessoas ...");
                await Task.Delay(50);
                if (!new PessoaDTO().InsertList(_Pessoas))
                    Erro = true;
                if (!new PessoaFamiliaDTO().InsertList(_PessoasFam))
                    Erro = true;
                if (!new PessoaTipoDTO().InsertList(_PessoasTipo))
                    Erro = true;
                if (!new FormasPgtoDTO().InsertList(_FP))
                    Erro = true;

                pd.SetMessage("Salvando Cidades ...");
                await Task.Delay(50);
                if (!new UF_DTO().InsertList(_UF))
                    Erro = true;
                if (!new CidadeDTO().InsertList(_Cidades))
                    Erro = true;

                pd.SetMessage("Salvando Usuários ...");
                await Task.Delay(50);
                if (!new UsuarioDTO().InsertList(_Usuarios))
                    Erro = true;
                if (!new UsuarioDTO().InsertFuncoes(_UsuariosFuncao))
                    Erro = true;

                //Atualiza o SQLite (APP)
                if (!new VendasCabDTO().InsertList_VC_OP(_VendasCabOP))
                    Erro = true;

                pd.SetMessage("Salvando Endereços ...");
                await Task.Delay(50);
                if (!new EnderecoDTO().InsertList(_Endereco))
                    Erro = true;
                if (!new EnderecoDTO().InsertListEndTipo(_EnderecoTipo))
                    Erro = true;

                // A failed write leaves the server config unsaved and does not log in.
                if (Erro)
                {
                    pd.Dismiss();
                    pd.Dispose();
                    pd = null;

                    msgError = "Falha ao tentar GRAVAR O RETORNO!";
                    ExtensionMisc.AlertMsg("Atenção", msgError, "OK", contexto);

                    if (AcessoExterno == false)
                    {
                        btnLogar.Visibility = ViewStates.Visible;
                    }
                    Sincronizando = false;
                    return;
                }

                // The freshly downloaded server config is saved with GravarXML and replaces the
                // copy in memory.
                new Miscelania().GravarXML<object>(_myConfig, "", "");
                myGlobal.myGetConfig = _myConfig;

                if (msgError.Length > 0)
                {
                    btnLogar.Text = "ENTRAR";
                    ExtensionMisc.AlertMsg("ATENÇÃO!", "Try: " + msgError, "OK", this);

                    if (AcessoExterno == false)
                    {
                        btnLogar.Visibility = ViewStates.Visible;
                    }
                }
                else
                {
                    pd.Dismiss();
                    pd.Dispose();
                    pd = null;

                    await Task.Delay(50);
                    Sincronizando = false;

                    // Logging in after a sync happens only for a sync started from this screen
                    // after the first one.
                    if (PrimeiraSincronizacao == false && AcessoExterno == false)
                        AutenticaUsuario();
                }
            }
            catch (Exception e)
            {
                pd.Dismiss();
                pd.Dispose();
                pd = null;

                ExtensionMisc.AlertMsg("Error", e.Message, "OK", contexto);

                if (AcessoExterno == false)
                {
                    btnLogar.Visibility = ViewStates.Visible;
                }
                Sincronizando = false;
            }
        }

        /// <summary>
        /// GetFullPath resolves ".." segments, and a separator is appended to both paths so that a
        /// sibling such as "/sdcard/VirtualStore/Imagens2" does not match the base
        /// "/sdcard/VirtualStore/Imagens/". For example, "/sdcard/VirtualStore/Imagens/a/../../x"
        /// becomes "/sdcard/VirtualStore/x/" and returns false. The comparison is ordinal, so it is
        /// case-sensitive.
        /// </summary>
        private static bool DentroDaPasta(string caminho, string pastaBase)
        {
            char sep = System.IO.Path.DirectorySeparatorChar;
            string baseCompleta = System.IO.Path.GetFullPath(pastaBase).TrimEnd(sep) + sep;
            string completo = System.IO.Path.GetFullPath(caminho).TrimEnd(sep) + sep;
            return completo.StartsWith(baseCompleta, StringComparison.Ordinal);
        }

        async void btnLogar_Click(object sender, EventArgs e)
        {
            // The button is hidden so it cannot be tapped twice, and the failure paths in
            // AutenticaUsuario and SincronizarInfo show it again.
            btnLogar.Visibility = ViewStates.Invisible;

            // When any order counted by obterQtdPedidosAndamento for the current date exists,
            // login goes ahead without offering a sync. The sync question is also skipped right
            // after a first sync.
            if (new VendasCabDTO().obterQtdPedidosAndamento(DateTime.Now) > 0)
            {
                AutenticaUsuario();
            }
            else
            {
                if (PrimeiraSincronizacao == true)
                    AutenticaUsuario();
                else
                {
                    await PerguntaSincronizar();
                }
            }
        }
    }
}
