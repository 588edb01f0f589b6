// Stand-in for the Android host (not the real Android API): Android.App. The lifecycle calls
// (OnCreate, OnResume, OnActivityResult...) are made by AndroidHost on its main thread; dialogs
// are recorded by it so the device can show them and press their buttons.
// Members with Portuguese names (Titulo, Mensagem, Botoes...) are the stand-in's own helpers
// for the host, the device and tests; the others follow Android's names.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    public class Application : ContextWrapper
    {
        readonly Assembly app;

        internal Application(Assembly app) { this.app = app; }

        internal override Assembly AssemblyDoApp { get { return app; } }

        public override Context ApplicationContext { get { return this; } }
    }

    public class ActionBar : Java.Lang.Object
    {
        public bool IsShowing { get; private set; } = true;

        public void Hide() { IsShowing = false; }

        public void Show() { IsShowing = true; }
    }

    public class Activity : ContextThemeWrapper
    {
        FrameLayout conteudo;

        internal AndroidHost Host;
        internal Activity Chamador;
        internal int CodigoPedido = -1;
        internal Result CodigoResultado = Result.Canceled;
        internal Intent DadosResultado;
        internal bool Retomada;
        internal bool Destruida;
        internal readonly List<Action> ResultadosPendentes = new List<Action>();

        public Activity() { }

        public Intent Intent { get; set; }

        /// <summary>
        /// This is always an ActionBar here, so Hide and Show never meet null. On Android the
        /// property is null when the activity's theme has no action bar.
        /// </summary>
        public ActionBar ActionBar { get; } = new ActionBar();

        /// <summary>
        /// A new LayoutInflater is made on each read here. Android hands back the same inflater
        /// every time.
        /// </summary>
        public LayoutInflater LayoutInflater { get { return new LayoutInflater(this); } }

        public bool IsFinishing { get; internal set; }

        public bool IsDestroyed { get { return Destruida; } }

        /// <summary>The window's content: the root views set by SetContentView.</summary>
        public ViewGroup Conteudo
        {
            get
            {
                if (conteudo == null) conteudo = new FrameLayout(this) { Id = 16908290 };
                return conteudo;
            }
        }

        internal override Assembly AssemblyDoApp
        {
            get
            {
                var host = Host ?? AndroidHost.Atual;
                return host != null && host.Aplicativo != null ? host.Aplicativo : GetType().Assembly;
            }
        }

        AndroidHost HostAtivo
        {
            get
            {
                var host = Host ?? AndroidHost.Atual;
                if (host == null) throw new InvalidOperationException(GetType().Name + ": no AndroidHost is running.");
                return host;
            }
        }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        /// <summary>Back: finishes the activity unless the app overrides it.</summary>
        public virtual void OnBackPressed() { Finish(); }

        internal void CicloCriar(Bundle b) { OnCreate(b); }
        internal void CicloRetomar() { OnResume(); }
        internal void CicloPausar() { OnPause(); }
        internal void CicloDestruir() { OnDestroy(); }
        internal void CicloNovaIntent(Intent i) { OnNewIntent(i); }
        internal void CicloResultado(int requestCode, Result resultCode, Intent data) { OnActivityResult(requestCode, resultCode, data); }

        public void SetContentView(int layoutResID)
        {
            Conteudo.RemoveAllViews();
            Layouts.Inflar(this, layoutResID, Conteudo, true);
        }

        public void SetContentView(View view)
        {
            Conteudo.RemoveAllViews();
            Conteudo.AddView(view);
        }

        public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }

        public View FindViewById(int id) { return conteudo == null ? null : conteudo.FindViewById(id); }

        public void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            // With no Host set, this only marks IsFinishing: the activity is not ended and no
            // result reaches a caller. On Android, finish ends the activity.
            Host?.PedirFim(this);
        }

        public override void StartActivity(Intent intent) { HostAtivo.PedirInicio(intent, this, -1); }

        public void StartActivityForResult(Intent intent, int requestCode) { HostAtivo.PedirInicio(intent, this, requestCode); }

        public void SetResult(Result resultCode) { SetResult(resultCode, null); }

        public void SetResult(Result resultCode, Intent data)
        {
            CodigoResultado = resultCode;
            DadosResultado = data;
        }

        /// <summary>Runs at once on the main thread, or is posted to it from any other thread.</summary>
        public void RunOnUiThread(Action action)
        {
            var host = Host ?? AndroidHost.Atual;
            if (host == null || host.NaThreadPrincipal) action();
            else host.Postar(action);
        }

        /// <summary>The user is asked (and taps Allow for what the manifest declares); then OnRequestPermissionsResult.</summary>
        public void RequestPermissions(string[] permissions, int requestCode) { HostAtivo.PedirPermissoes(this, permissions, requestCode); }
    }

    public class Dialog : Java.Lang.Object
    {
        public Dialog(Context context) { Context = context; }

        public Context Context { get; }
        public bool IsShowing { get; private set; }

        /// <summary>Whether Back closes it.</summary>
        public bool Cancelavel { get; private set; } = true;
        public string Titulo { get; private set; }

        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;

        public void SetCancelable(bool flag) { Cancelavel = flag; }

        public void SetTitle(string title) { Titulo = title; }

        /// <summary>Recorded by the host (AndroidHost.Dialogos) until dismissed.</summary>
        public void Show()
        {
            if (IsShowing) return;
            IsShowing = true;
            AndroidHost.Atual?.RegistrarDialogo(this);
        }

        public void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            AndroidHost.Atual?.RemoverDialogo(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }
    }

    public class AlertDialog : Dialog
    {
        internal readonly List<Tuple<string, int, EventHandler<DialogClickEventArgs>>> botoes = new List<Tuple<string, int, EventHandler<DialogClickEventArgs>>>();

        protected internal AlertDialog(Context context) : base(context) { }

        public string Mensagem { get; private set; }

        /// <summary>The view set with Builder.SetView (or the date picker), null when none.</summary>
        public View Visao { get; internal set; }

        /// <summary>Button texts, in the order positive, negative, neutral as set.</summary>
        public IReadOnlyList<string> Botoes { get { return botoes.ConvertAll(b => b.Item1); } }

        public void SetMessage(string message) { Mensagem = message; }

        internal void AdicionarBotao(string texto, int which, EventHandler<DialogClickEventArgs> handler)
        {
            botoes.RemoveAll(b => b.Item2 == which);
            botoes.Add(Tuple.Create(texto, which, handler));
        }

        /// <summary>A press on the button with this text: runs the app's handler, then dismisses.</summary>
        public void PressionarBotao(string texto)
        {
            var b = botoes.Find(x => string.Equals(x.Item1, texto, StringComparison.OrdinalIgnoreCase));
            if (b == null) throw new ArgumentException("The dialog has no button '" + texto + "'.");
            b.Item3?.Invoke(this, new DialogClickEventArgs(b.Item2));
            Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            string titulo, mensagem;
            bool cancelavel = true;
            View visao;
            readonly List<Tuple<string, int, EventHandler<DialogClickEventArgs>>> botoes = new List<Tuple<string, int, EventHandler<DialogClickEventArgs>>>();

            public Builder(Context context) { Context = context; }

            public Context Context { get; }

            /// <summary>Raised for a list of items; the stand-in's dialogs have none.</summary>
#pragma warning disable CS0067
            public event EventHandler<AdapterView.ItemSelectedEventArgs> ItemSelected;
#pragma warning restore CS0067

            public Builder SetTitle(string title) { titulo = title; return this; }
            public Builder SetMessage(string message) { mensagem = message; return this; }
            public Builder SetCancelable(bool cancelable) { cancelavel = cancelable; return this; }
            public Builder SetView(View view) { visao = view; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { return Botao(text, -1, handler); }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { return Botao(text, -2, handler); }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { return Botao(text, -3, handler); }

            Builder Botao(string texto, int which, EventHandler<DialogClickEventArgs> handler)
            {
                botoes.RemoveAll(b => b.Item2 == which);
                botoes.Add(Tuple.Create(texto, which, handler));
                return this;
            }

            /// <summary>A dialog with what was set so far.</summary>
            public AlertDialog Create()
            {
                var d = new AlertDialog(Context);
                d.SetTitle(titulo);
                d.SetMessage(mensagem);
                d.SetCancelable(cancelavel);
                d.Visao = visao;
                foreach (var b in botoes) d.AdicionarBotao(b.Item1, b.Item2, b.Item3);
                return d;
            }

            public AlertDialog Show()
            {
                var d = Create();
                d.Show();
                return d;
            }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }

        public bool Indeterminate { get; set; }
    }

    public class DatePickerDialog : AlertDialog
    {
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            DatePicker = new DatePicker(context);
            DatePicker.UpdateDate(year, monthOfYear, dayOfMonth);
            Visao = DatePicker;
            AdicionarBotao("OK", -1, (s, e) => callBack?.Invoke(this, new DateSetEventArgs(DatePicker.Data)));
            // The buttons have the fixed texts OK and Cancelar here. Android takes them from the
            // system's localised strings.
            AdicionarBotao("Cancelar", -2, null);
        }

        public DatePicker DatePicker { get; }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DateTime date) { Date = date; }

            public DateTime Date { get; }
        }
    }

    public class Fragment : Java.Lang.Object
    {
        public Bundle Arguments { get; set; }

        public Activity Activity { get; internal set; }
    }

    public class DialogFragment : Fragment
    {
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) { return new Dialog(Activity); }
    }
}
