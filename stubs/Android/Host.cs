// Stand-in for the Android host (not the real Android API): AndroidHost plays the phone's part.
// It owns the main thread (a looper with a SynchronizationContext, so lifecycle calls, event
// handlers, RunOnUiThread and the continuations of async void handlers run on it one at a time),
// the activity stack, the open dialogs, popups and toasts, and the runtime permissions. The
// device program (stubs/Aparelho) and tests drive the app through its public methods.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public sealed class AndroidHost : IDisposable
    {
        static AndroidHost atual;

        readonly object trava = new object();
        readonly Queue<Action> fila = new Queue<Action>();
        readonly Thread principal;
        readonly SynchronizationContext contexto;
        bool executando, parar;
        int operacoes;
        DateTime mudanca = DateTime.UtcNow;

        // Main-thread state.
        readonly List<Activity> pilha = new List<Activity>();
        readonly List<Tuple<Intent, Activity, int>> inicios = new List<Tuple<Intent, Activity, int>>();
        readonly List<object> transicoes = new List<object>();
        bool transicoesAgendadas;
        readonly HashSet<string> concedidas = new HashSet<string>();

        // Windows and messages (any thread).
        readonly object travaJanelas = new object();
        readonly List<Dialog> dialogos = new List<Dialog>();
        readonly List<PopupWindow> popups = new List<PopupWindow>();
        readonly List<string> toasts = new List<string>();
        readonly List<Exception> erros = new List<Exception>();

        /// <summary>The phone's locale, Portuguese (Brazil): the culture the app's process runs in.</summary>
        public static readonly CultureInfo Localidade = new CultureInfo("pt-BR");

        /// <summary>
        /// Starts the device: its main thread begins to run in the phone's locale, and so does every
        /// thread the app starts. The last host made is AndroidHost.Atual.
        /// </summary>
        public AndroidHost()
        {
            CultureInfo.DefaultThreadCurrentCulture = Localidade;
            CultureInfo.DefaultThreadCurrentUICulture = Localidade;
            contexto = new ContextoPrincipal(this);
            principal = new Thread(Laco) { IsBackground = true, Name = "main", CurrentCulture = Localidade, CurrentUICulture = Localidade };
            principal.Start();
            atual = this;
        }

        /// <summary>The running host (the device), or null.</summary>
        public static AndroidHost Atual { get { return atual; } }

        /// <summary>The app's assembly: its Resource class, Resources/layout and manifest are used.</summary>
        public Assembly Aplicativo { get; private set; }

        /// <summary>The app's Application context.</summary>
        public Application Aplicacao { get; private set; }

        /// <summary>The file the paired Bluetooth printer writes what it receives to.</summary>
        public string ArquivoImpressora { get; set; } =
            Environment.GetEnvironmentVariable("ANDROID_PRINTER_FILE") ?? "/sdcard/VirtualStore/impressora.txt";

        /// <summary>What the paired printer sends back once connected (a status answer); null: nothing.</summary>
        public string RespostaImpressora { get; set; }

        readonly ManualResetEventSlim impressoraLivre = new ManualResetEventSlim(true);

        /// <summary>
        /// While true the paired printer takes no data (busy): its socket's writes wait, and throw
        /// Java.IO.IOException if the socket has been closed meanwhile.
        /// </summary>
        public bool ImpressoraOcupada
        {
            get { return !impressoraLivre.IsSet; }
            set { if (value) impressoraLivre.Reset(); else impressoraLivre.Set(); }
        }

        internal void AguardarImpressora() { impressoraLivre.Wait(); }

        public bool NaThreadPrincipal { get { return Thread.CurrentThread == principal; } }

        // ---------------------------------------------------------------- start

        /// <summary>Loads the app's assembly and starts its MainLauncher activity.</summary>
        public Activity Iniciar(string caminhoAssembly)
        {
            return Iniciar(Assembly.LoadFrom(Path.GetFullPath(caminhoAssembly)));
        }

        /// <summary>Starts the activity whose [Activity] has MainLauncher = true.</summary>
        public Activity Iniciar(Assembly app)
        {
            Type[] tipos;
            try { tipos = app.GetTypes(); }
            catch (ReflectionTypeLoadException e) { tipos = e.Types.Where(t => t != null).ToArray(); }
            var launcher = tipos.FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t)
                && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            if (launcher == null) throw new InvalidOperationException(app.GetName().Name + " has no activity with MainLauncher = true.");
            return Iniciar(launcher);
        }

        /// <summary>Starts an activity (with an optional Intent carrying extras) on top of the stack.</summary>
        public Activity Iniciar(Type tipoAtividade, Intent intent = null)
        {
            if (Aplicativo == null)
            {
                Aplicativo = tipoAtividade.Assembly;
                Aplicacao = new Application(Aplicativo);
            }
            intent = intent ?? new Intent();
            intent.SetClass(Aplicacao, tipoAtividade);
            Executar(() => PedirInicio(intent, null, -1));
            Executar(() => { });
            return Atividade;
        }

        // ---------------------------------------------------------------- state

        /// <summary>The activity on top (the one on screen), or null when the app has ended.</summary>
        public Activity Atividade { get { return Executar(() => pilha.LastOrDefault()); } }

        public IReadOnlyList<Activity> Pilha { get { return Executar(() => pilha.ToList()); } }

        /// <summary>Open dialogs, the front one last.</summary>
        public IReadOnlyList<Dialog> Dialogos { get { lock (travaJanelas) return dialogos.ToList(); } }

        /// <summary>Open popup windows, the front one last.</summary>
        public IReadOnlyList<PopupWindow> Popups { get { lock (travaJanelas) return popups.ToList(); } }

        /// <summary>Every toast shown, in order.</summary>
        public IReadOnlyList<string> Toasts { get { lock (travaJanelas) return toasts.ToList(); } }

        public string UltimoToast { get { lock (travaJanelas) return toasts.LastOrDefault(); } }

        /// <summary>Exceptions the app let escape on the main thread (a phone would have crashed).</summary>
        public IReadOnlyList<Exception> Erros { get { lock (travaJanelas) return erros.ToList(); } }

        // ---------------------------------------------------------------- main thread

        /// <summary>Queues work for the main thread.</summary>
        public void Postar(Action acao)
        {
            lock (trava)
            {
                fila.Enqueue(acao);
                mudanca = DateTime.UtcNow;
                Monitor.PulseAll(trava);
            }
        }

        /// <summary>Runs work on the main thread and waits for it; its exception is rethrown here.</summary>
        public void Executar(Action acao) { Executar<object>(() => { acao(); return null; }); }

        public T Executar<T>(Func<T> funcao)
        {
            if (NaThreadPrincipal) return funcao();
            T resultado = default(T);
            ExceptionDispatchInfo falha = null;
            using (var feito = new ManualResetEventSlim())
            {
                Postar(() =>
                {
                    try { resultado = funcao(); }
                    catch (Exception e) { falha = ExceptionDispatchInfo.Capture(e); }
                    finally { feito.Set(); }
                });
                feito.Wait();
            }
            falha?.Throw();
            return resultado;
        }

        bool Ocioso
        {
            get { return fila.Count == 0 && !executando && Volatile.Read(ref operacoes) == 0; }
        }

        /// <summary>
        /// Waits until the main thread has had no queued work and no pending async handler
        /// (async void operations started on it) for 100 ms. False on timeout.
        /// </summary>
        public bool AguardarOcioso(double timeoutSegundos = 30)
        {
            var limite = DateTime.UtcNow.AddSeconds(timeoutSegundos);
            while (true)
            {
                lock (trava)
                {
                    if (Ocioso && DateTime.UtcNow - mudanca >= TimeSpan.FromMilliseconds(100)) return true;
                    if (DateTime.UtcNow >= limite) return false;
                    Monitor.Wait(trava, 20);
                }
            }
        }

        /// <summary>Lets the app run for this long, then waits until it is idle.</summary>
        public bool Esperar(double segundos, double timeoutSegundos = 30)
        {
            Thread.Sleep(TimeSpan.FromSeconds(segundos));
            return AguardarOcioso(timeoutSegundos);
        }

        void Laco()
        {
            SynchronizationContext.SetSynchronizationContext(contexto);
            while (true)
            {
                Action acao;
                lock (trava)
                {
                    while (fila.Count == 0 && !parar) Monitor.Wait(trava);
                    if (parar) return;
                    acao = fila.Dequeue();
                    executando = true;
                }
                try { acao(); }
                catch (Exception e) { RegistrarErro(e); }
                finally
                {
                    lock (trava)
                    {
                        executando = false;
                        mudanca = DateTime.UtcNow;
                        Monitor.PulseAll(trava);
                    }
                }
            }
        }

        void MudouOperacoes(int delta)
        {
            lock (trava)
            {
                operacoes += delta;
                mudanca = DateTime.UtcNow;
                Monitor.PulseAll(trava);
            }
        }

        void RegistrarErro(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            lock (travaJanelas) erros.Add(e);
            Console.Error.WriteLine("[AndroidHost] unhandled exception on the main thread: " + e);
        }

        /// <summary>Runs app code: what escapes is recorded in Erros, as a crash would be.</summary>
        void App(Action acao)
        {
            try { acao(); }
            catch (Exception e) { RegistrarErro(e); }
        }

        void NaPrincipal(Action acao)
        {
            if (NaThreadPrincipal) acao(); else Postar(acao);
        }

        sealed class ContextoPrincipal : SynchronizationContext
        {
            readonly AndroidHost host;

            public ContextoPrincipal(AndroidHost host) { this.host = host; }

            public override void Post(SendOrPostCallback d, object state) { host.Postar(() => d(state)); }

            public override void Send(SendOrPostCallback d, object state) { host.Executar(() => d(state)); }

            public override void OperationStarted() { host.MudouOperacoes(1); }

            public override void OperationCompleted() { host.MudouOperacoes(-1); }

            public override SynchronizationContext CreateCopy() { return this; }
        }

        // ---------------------------------------------------------------- activities

        internal void PedirInicio(Intent intent, Activity chamador, int codigo)
        {
            if (intent?.ActivityType == null) throw new ArgumentException("The Intent names no activity class.");
            NaPrincipal(() => { transicoes.Add(Tuple.Create(intent, chamador, codigo)); AgendarTransicoes(); });
        }

        internal void PedirFim(Activity atividade)
        {
            NaPrincipal(() => { transicoes.Add(atividade); AgendarTransicoes(); });
        }

        void AgendarTransicoes()
        {
            if (transicoesAgendadas) return;
            transicoesAgendadas = true;
            Postar(ProcessarTransicoes);
        }

        /// <summary>Applies the starts and finishes asked so far, then resumes the activity on top.</summary>
        void ProcessarTransicoes()
        {
            try
            {
                for (int voltas = 0; ; voltas++)
                {
                    if (voltas > 1000) throw new InvalidOperationException("Activities keep starting or finishing each other.");
                    while (transicoes.Count > 0)
                    {
                        var t = transicoes[0];
                        transicoes.RemoveAt(0);
                        var inicio = t as Tuple<Intent, Activity, int>;
                        if (inicio != null) Lancar(inicio.Item1, inicio.Item2, inicio.Item3);
                        else Remover((Activity)t);
                    }
                    var topo = pilha.LastOrDefault();
                    if (topo == null || topo.Retomada) break;
                    Retomar(topo);
                    if (transicoes.Count == 0 && (pilha.LastOrDefault()?.Retomada ?? true)) break;
                }
            }
            finally
            {
                transicoesAgendadas = false;
                if (transicoes.Count > 0) AgendarTransicoes();
            }
        }

        void Lancar(Intent intent, Activity chamador, int codigo)
        {
            var tipo = intent.ActivityType;
            var modo = tipo.GetCustomAttribute<ActivityAttribute>()?.LaunchMode ?? LaunchMode.Multiple;
            var topo = pilha.LastOrDefault();
            Activity existente = null;
            if (modo == LaunchMode.SingleTop && topo != null && topo.GetType() == tipo) existente = topo;
            if (modo == LaunchMode.SingleTask || modo == LaunchMode.SingleInstance) existente = pilha.LastOrDefault(a => a.GetType() == tipo);
            if (existente != null)
            {
                while (pilha.Last() != existente) Remover(pilha.Last());
                Pausar(existente);
                App(() => existente.CicloNovaIntent(intent));
                return;
            }

            Activity nova;
            try { nova = (Activity)Activator.CreateInstance(tipo); }
            catch (Exception e) { RegistrarErro(e); return; }
            nova.Host = this;
            nova.Intent = intent;
            nova.Chamador = chamador;
            nova.CodigoPedido = codigo;
            if (topo != null) Pausar(topo);
            pilha.Add(nova);
            App(() => nova.CicloCriar(null));
        }

        void Remover(Activity a)
        {
            if (!pilha.Remove(a)) return;
            Pausar(a);
            a.IsFinishing = true;
            a.Destruida = true;
            App(a.CicloDestruir);
            foreach (var d in Dialogos.Where(d => d.Context == a)) d.Dismiss();
            foreach (var p in Popups.Where(p => p.ContentView?.Context == a)) p.Dismiss();
            var chamador = a.Chamador;
            if (chamador != null && a.CodigoPedido >= 0 && pilha.Contains(chamador))
            {
                int codigo = a.CodigoPedido;
                var resultado = a.CodigoResultado;
                var dados = a.DadosResultado;
                chamador.ResultadosPendentes.Add(() => chamador.CicloResultado(codigo, resultado, dados));
            }
        }

        void Pausar(Activity a)
        {
            if (!a.Retomada) return;
            a.Retomada = false;
            App(a.CicloPausar);
        }

        void Retomar(Activity a)
        {
            var resultados = a.ResultadosPendentes.ToList();
            a.ResultadosPendentes.Clear();
            foreach (var r in resultados) App(r);
            a.Retomada = true;
            App(a.CicloRetomar);
        }

        // ---------------------------------------------------------------- permissions

        internal bool TemPermissao(string permissao)
        {
            lock (concedidas) return concedidas.Contains(permissao);
        }

        /// <summary>As a user tapping Allow: each permission the manifest declares is granted.</summary>
        internal void PedirPermissoes(Activity a, string[] permissoes, int codigo)
        {
            var declaradas = Manifesto.De(a.AssemblyDoApp).Permissoes;
            Postar(() =>
            {
                var resultados = new Permission[permissoes.Length];
                for (int i = 0; i < permissoes.Length; i++)
                {
                    bool ok = declaradas.Contains(permissoes[i]);
                    if (ok) lock (concedidas) concedidas.Add(permissoes[i]);
                    resultados[i] = ok ? Permission.Granted : Permission.Denied;
                }
                if (a.Destruida) return;
                Pausar(a);
                App(() => a.OnRequestPermissionsResult(codigo, permissoes, resultados));
                AgendarTransicoes();
            });
        }

        // ---------------------------------------------------------------- windows and messages

        internal void RegistrarDialogo(Dialog d) { lock (travaJanelas) dialogos.Add(d); }
        internal void RemoverDialogo(Dialog d) { lock (travaJanelas) dialogos.Remove(d); }
        internal void RegistrarPopup(PopupWindow p) { lock (travaJanelas) { popups.Remove(p); popups.Add(p); } }
        internal void RemoverPopup(PopupWindow p) { lock (travaJanelas) popups.Remove(p); }
        internal void RegistrarToast(Toast t) { lock (travaJanelas) toasts.Add(t.Text ?? ""); }

        // ---------------------------------------------------------------- ids and views

        /// <summary>The value of Resource.Id.{nome} in the app, or -1.</summary>
        public int IdDe(string nome) { return Aplicativo == null ? -1 : RecursosApp.De(Aplicativo).IdExistente(nome); }

        /// <summary>The name of an id in the app's Resource.Id, or null.</summary>
        public string NomeDoId(int id) { return Aplicativo == null ? null : RecursosApp.De(Aplicativo).Nome("Id", id); }

        /// <summary>The windows' root views, the front one first: popups, dialog views, the activity.</summary>
        List<View> Raizes()
        {
            var raizes = new List<View>();
            foreach (var p in Enumerable.Reverse(Popups)) if (p.ContentView != null) raizes.Add(p.ContentView);
            foreach (var d in Enumerable.Reverse(Dialogos)) { var v = (d as AlertDialog)?.Visao; if (v != null) raizes.Add(v); }
            var topo = pilha.LastOrDefault();
            if (topo != null) raizes.Add(topo.Conteudo);
            return raizes;
        }

        static IEnumerable<View> Arvore(View v)
        {
            yield return v;
            var g = v as ViewGroup;
            if (g == null) yield break;
            for (int i = 0; i < g.ChildCount; i++)
                foreach (var f in Arvore(g.GetChildAt(i))) yield return f;
        }

        /// <summary>A view on screen by its id name (Resource.Id) or, failing that, by its text or its image; null when none. Shown views come first.</summary>
        public View AcharView(string idOuTexto)
        {
            return Executar(() =>
            {
                var todas = Raizes().SelectMany(Arvore).ToList();
                int id = IdDe(idOuTexto);
                var achadas = id != -1 ? todas.Where(v => v.Id == id).ToList() : new List<View>();
                if (achadas.Count == 0)
                    achadas = todas.Where(v => v is TextView && string.Equals(((TextView)v).Text.Trim(), idOuTexto.Trim(), StringComparison.OrdinalIgnoreCase)).ToList();
                if (achadas.Count == 0)
                    achadas = todas.Where(v => ImagemDe(v) is string img && (img == idOuTexto.Trim() || img.Substring(img.LastIndexOf('/') + 1) == idOuTexto.Trim())).ToList();
                return achadas.FirstOrDefault(v => v.IsShown) ?? achadas.FirstOrDefault();
            });
        }

        public T AcharView<T>(string idOuTexto) where T : View { return (T)AcharView(idOuTexto); }

        View Exigir(string idOuTexto)
        {
            var v = AcharView(idOuTexto);
            if (v == null) throw new ArgumentException("Nothing on screen has the id or text '" + idOuTexto + "'.");
            return v;
        }

        void ExigirTocavel(View v)
        {
            if (!v.IsShown) throw new InvalidOperationException(Descrever(v) + " is not visible.");
            if (!v.Enabled) throw new InvalidOperationException(Descrever(v) + " is disabled.");
            bool naAtividade = Arvore(pilha.LastOrDefault()?.Conteudo ?? new View(null)).Contains(v);
            var dialogo = Dialogos.LastOrDefault();
            if (naAtividade && dialogo != null)
                throw new InvalidOperationException("A dialog is open (" + (dialogo.Titulo ?? dialogo.GetType().Name) + "): " + Descrever(v) + " cannot be reached.");
        }

        /// <summary>The image a view shows, as the screen prints it: an ImageView's drawable/name or file, else its background's (mipmap/name); null when none.</summary>
        string ImagemDe(View v)
        {
            var img = v as ImageView;
            if (img != null && img.Imagem != 0)
                return RecursosApp.De(Aplicativo).NomeDoRecurso(img.Imagem);
            if (img?.ImagemUri != null)
                return img.ImagemUri.ToString();
            var fundo = v.Background as Android.Graphics.Drawables.ResourceDrawable;
            return fundo != null ? RecursosApp.De(Aplicativo).NomeDoRecurso(fundo.ResourceId) : null;
        }

        string Descrever(View v)
        {
            var nome = NomeDoId(v.Id);
            var texto = (v as TextView)?.Text;
            return v.GetType().Name + (nome != null ? " " + nome : "") + (string.IsNullOrEmpty(texto) ? "" : " \"" + texto + "\"");
        }

        /// <summary>
        /// A tap: Click on the view, or on its nearest parent that takes clicks when the view
        /// does not (a TextView inside a clickable LinearLayout). An EditText takes the focus first;
        /// an item of a Gallery raises ItemClick.
        /// </summary>
        public void Tocar(string idOuTexto) { Tocar(Exigir(idOuTexto)); }

        public void Tocar(View v)
        {
            Executar(() =>
            {
                ExigirTocavel(v);
                var lista = v.Parent as AdapterView;
                if (v is Spinner) throw new InvalidOperationException("Use Escolher for a Spinner.");
                if (lista != null)
                {
                    int pos = Enumerable.Range(0, lista.ChildCount).First(i => lista.GetChildAt(i) == v);
                    App(() => lista.PerformItemClick(v, pos, pos));
                    return;
                }
                if (v is EditText && !v.IsFocused) { App(() => v.RequestFocus()); return; }
                var alvo = v;
                while (!alvo.Clicavel && !(alvo is EditText) && alvo.Parent != null && !(alvo.Parent is AdapterView)) alvo = alvo.Parent;
                if (!alvo.Clicavel) alvo = v;
                if (!alvo.Enabled) throw new InvalidOperationException(Descrever(alvo) + " is disabled.");
                App(() => alvo.PerformClick());
            });
        }

        /// <summary>A long press: LongClick on the view, or on its nearest parent that has one.</summary>
        public void Pressionar(string idOuTexto)
        {
            var v = Exigir(idOuTexto);
            Executar(() =>
            {
                ExigirTocavel(v);
                var alvo = v;
                while (alvo != null && !alvo.Pressionavel) alvo = alvo.Parent;
                if (alvo == null) throw new InvalidOperationException(Descrever(v) + " takes no long press.");
                App(() => alvo.PerformLongClick());
            });
        }

        /// <summary>Typing: the EditText takes the focus and its Text becomes texto (TextChanged is raised).</summary>
        public void Digitar(string id, string texto) { Digitar((TextView)Exigir(id), texto); }

        public void Digitar(TextView campo, string texto)
        {
            Executar(() =>
            {
                if (!(campo is EditText)) throw new InvalidOperationException(Descrever(campo) + " is not an EditText.");
                ExigirTocavel(campo);
                App(() => { campo.RequestFocus(); campo.Text = texto; });
            });
        }

        /// <summary>Picks the Spinner's item whose text is itemTexto (ItemSelected follows).</summary>
        public void Escolher(string idSpinner, string itemTexto)
        {
            var v = Exigir(idSpinner) as AbsSpinner;
            if (v == null) throw new InvalidOperationException("'" + idSpinner + "' is not a Spinner.");
            Executar(() =>
            {
                ExigirTocavel(v);
                var itens = ItensDe(v);
                int pos = itens.FindIndex(s => string.Equals(s.Trim(), itemTexto.Trim(), StringComparison.OrdinalIgnoreCase));
                if (pos < 0) throw new ArgumentException("'" + idSpinner + "' has no item '" + itemTexto + "'. Items: " + string.Join("; ", itens));
                App(() => v.SetSelection(pos));
            });
        }

        static List<string> ItensDe(AbsSpinner s)
        {
            var a = s.Adapter;
            var itens = new List<string>();
            for (int i = 0; a != null && i < a.Count; i++)
            {
                var item = a.GetItem(i);
                itens.Add(item != null ? item.ToString() : (a.GetView(i, null, s) as TextView)?.Text ?? "");
            }
            return itens;
        }

        /// <summary>Presses the button with this text on the front dialog that has one.</summary>
        public void Botao(string texto)
        {
            Executar(() =>
            {
                var d = Enumerable.Reverse(Dialogos).OfType<AlertDialog>()
                    .FirstOrDefault(x => x.Botoes.Any(b => string.Equals(b, texto, StringComparison.OrdinalIgnoreCase)));
                if (d == null) throw new ArgumentException("No open dialog has a button '" + texto + "'.");
                App(() => d.PressionarBotao(texto));
            });
        }

        /// <summary>Back: closes the front dialog (if cancelable) or popup, else calls the activity's OnBackPressed.</summary>
        public void Voltar()
        {
            Executar(() =>
            {
                var d = Dialogos.LastOrDefault();
                if (d != null) { if (d.Cancelavel) App(d.Cancel); return; }
                var p = Popups.LastOrDefault();
                if (p != null) { App(p.Dismiss); return; }
                var topo = pilha.LastOrDefault();
                if (topo != null) App(topo.OnBackPressed);
            });
        }

        // ---------------------------------------------------------------- the screen as text

        /// <summary>The screen as the device prints it: activity, view tree, dialogs, popups, last toast.</summary>
        public string Tela()
        {
            return Executar(() =>
            {
                var sb = new StringBuilder();
                var topo = pilha.LastOrDefault();
                if (topo == null) sb.AppendLine("== (no activity: the app has ended) ==");
                else
                {
                    var label = topo.GetType().GetCustomAttribute<ActivityAttribute>()?.Label;
                    sb.AppendLine("== " + topo.GetType().Name + (label != null ? " (" + label + ")" : "") + " ==");
                    for (int i = 0; i < topo.Conteudo.ChildCount; i++) Escrever(sb, topo.Conteudo.GetChildAt(i), 1);
                }
                foreach (var p in Popups)
                {
                    sb.AppendLine("-- popup window --");
                    if (p.ContentView != null) Escrever(sb, p.ContentView, 1);
                }
                foreach (var d in Dialogos)
                {
                    var a = d as AlertDialog;
                    sb.AppendLine("-- dialog (" + d.GetType().Name + ")" + (d.Titulo != null ? ": " + d.Titulo : "") + " --");
                    if (a?.Mensagem != null) sb.AppendLine("   " + a.Mensagem);
                    if (a?.Visao != null) Escrever(sb, a.Visao, 1);
                    if (a != null && a.Botoes.Count > 0) sb.AppendLine("   " + string.Join(" ", a.Botoes.Select(b => "[" + b + "]")));
                }
                var toast = UltimoToast;
                if (toast != null) sb.AppendLine("-- last toast: " + toast);
                return sb.ToString();
            });
        }

        void Escrever(StringBuilder sb, View v, int nivel)
        {
            sb.Append(new string(' ', nivel * 2)).Append(v.GetType().Name);
            var nome = NomeDoId(v.Id);
            if (nome != null) sb.Append(" #").Append(nome);
            var tv = v as TextView;
            if (tv != null)
            {
                bool senha = (tv.InputType & (Android.Text.InputTypes.TextVariationPassword | Android.Text.InputTypes.NumberVariationPassword)) != 0;
                sb.Append(" \"").Append(senha ? new string('*', tv.Text.Length) : tv.Text).Append('"');
                if (tv.Text.Length == 0 && !string.IsNullOrEmpty(tv.Hint)) sb.Append(" (hint: ").Append(tv.Hint).Append(')');
            }
            var cb = v as CompoundButton;
            if (cb != null) sb.Append(cb.Checked ? " [x]" : " [ ]");
            var sp = v as Spinner;
            if (sp != null) sb.Append(" \"").Append(sp.SelectedItem?.ToString() ?? "").Append("\" of ").Append(string.Join("; ", ItensDe(sp)));
            if (Aplicativo != null)
            {
                var recurso = ImagemDe(v);
                if (recurso != null) sb.Append(" (").Append(recurso).Append(')');
            }
            if (v.Visibility != ViewStates.Visible) sb.Append(" [").Append(v.Visibility.ToString().ToLowerInvariant()).Append(']');
            if (!v.Enabled) sb.Append(" [disabled]");
            if (v.IsFocused) sb.Append(" [focus]");
            sb.AppendLine();
            var g = v as ViewGroup;
            if (g == null || v.Visibility == ViewStates.Gone || v is Spinner) return;
            for (int i = 0; i < g.ChildCount; i++) Escrever(sb, g.GetChildAt(i), nivel + 1);
        }

        /// <summary>Stops the main thread.</summary>
        public void Dispose()
        {
            lock (trava)
            {
                parar = true;
                Monitor.PulseAll(trava);
            }
            Interlocked.CompareExchange(ref atual, null, this);
        }
    }

    /// <summary>The app's Properties/AndroidManifest.xml: package, version, declared permissions.</summary>
    internal sealed class Manifesto
    {
        static readonly Dictionary<Assembly, Manifesto> cache = new Dictionary<Assembly, Manifesto>();
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        public string Pacote;
        public string VersaoNome = "1.0";
        public int VersaoCodigo = 1;
        public readonly HashSet<string> Permissoes = new HashSet<string>();

        public static Manifesto De(Assembly app)
        {
            lock (cache)
            {
                Manifesto m;
                if (!cache.TryGetValue(app, out m)) cache[app] = m = Ler(app);
                return m;
            }
        }

        /// <summary>ANDROID_MANIFEST, else Properties/AndroidManifest.xml or AndroidManifest.xml beside the app's assembly.</summary>
        static Manifesto Ler(Assembly app)
        {
            var m = new Manifesto { Pacote = app.GetName().Name.ToLowerInvariant() };
            var pasta = RecursosApp.PastaDe(app);
            var arquivo = new[]
            {
                Environment.GetEnvironmentVariable("ANDROID_MANIFEST"),
                Path.Combine(pasta, "Properties", "AndroidManifest.xml"),
                Path.Combine(pasta, "AndroidManifest.xml"),
            }.FirstOrDefault(File.Exists);
            if (arquivo == null) return m;
            var raiz = XDocument.Load(arquivo).Root;
            m.Pacote = (string)raiz.Attribute("package") ?? m.Pacote;
            m.VersaoNome = (string)raiz.Attribute(android + "versionName") ?? m.VersaoNome;
            int codigo;
            if (int.TryParse((string)raiz.Attribute(android + "versionCode"), out codigo)) m.VersaoCodigo = codigo;
            foreach (var p in raiz.Elements("uses-permission"))
            {
                var nome = (string)p.Attribute(android + "name");
                if (nome != null) m.Permissoes.Add(nome);
            }
            return m;
        }
    }
}
