// Stand-in for the Android host (not the real Android API): Android.Content, Android.Content.PM,
// Android.Content.Res. Package facts and permissions come from the app's AndroidManifest.xml
// through AndroidHost; screen facts from Resources.System.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Content
{
    /// <summary>
    /// Imitates Android contexts, intents and package facts by asking AndroidHost.Atual for the app
    /// assembly, activity starts and permissions, with fallbacks when no host runs.
    /// </summary>
    public abstract class Context : Java.Lang.Object
    {
        public const string LayoutInflaterService = "layout_inflater";
        public const string InputMethodService = "input_method";

        /// <summary>The view that has the focus among those made with this context.</summary>
        internal View Foco;

        public virtual Resources Resources { get { return Resources.System; } }

        public virtual Context ApplicationContext
        {
            get
            {
                var host = AndroidHost.Atual;
                if (host != null && host.Aplicativo == AssemblyDoApp) return host.Aplicacao;
                return new Application(AssemblyDoApp);
            }
        }

        public virtual PackageManager PackageManager { get { return new PackageManager(AssemblyDoApp); } }

        public virtual string PackageName { get { return Manifesto.De(AssemblyDoApp).Pacote; } }

        /// <summary>The app's assembly: the one whose Resource class and manifest this context uses.</summary>
        internal virtual Assembly AssemblyDoApp
        {
            get
            {
                var host = AndroidHost.Atual;
                return host != null && host.Aplicativo != null ? host.Aplicativo : Assembly.GetEntryAssembly();
            }
        }

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case LayoutInflaterService: return new LayoutInflater(this);
                case InputMethodService: return new InputMethodManager();
                default: return null;
            }
        }

        public virtual void StartActivity(Intent intent)
        {
            var host = AndroidHost.Atual;
            // Throws when no host runs, where Android would start the activity itself.
            if (host == null) throw new InvalidOperationException("StartActivity: no AndroidHost is running.");
            host.PedirInicio(intent, null, -1);
        }

        public virtual Permission CheckSelfPermission(string permission)
        {
            var host = AndroidHost.Atual;
            // With no host every permission is denied here, whatever the manifest grants.
            return host != null && host.TemPermissao(permission) ? Permission.Granted : Permission.Denied;
        }
    }

    public class ContextWrapper : Context
    {
        readonly Context baseContext;

        public ContextWrapper() { }

        public ContextWrapper(Context baseContext) { this.baseContext = baseContext; }

        /// <summary>
        /// Falls back to ApplicationContext here, unlike Android, which gives null for a wrapper
        /// with no base context.
        /// </summary>
        public Context BaseContext { get { return baseContext ?? ApplicationContext; } }
    }

    /// <summary>An Intent: the activity class to start and typed extras.</summary>
    public class Intent : Java.Lang.Object
    {
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent() { }

        public Intent(Context packageContext, Type type) { SetClass(packageContext, type); }

        /// <summary>The activity class this Intent names (stand-in helper for the host).</summary>
        public Type ActivityType { get; private set; }

        public Intent SetClass(Context packageContext, Type type)
        {
            // The context is ignored and only the type is kept, unlike Android, which also records
            // the package of the component.
            ActivityType = type;
            return this;
        }

        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, int value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, long value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, double value) { extras[name] = value; return this; }

        public bool HasExtra(string name) { return extras.ContainsKey(name); }

        /// <summary>The extras by name (stand-in helper for tests and the device).</summary>
        public IReadOnlyDictionary<string, object> ExtrasLidos { get { return extras; } }

        T Extra<T>(string name, T defaultValue)
        {
            object v;
            return extras.TryGetValue(name, out v) && v is T ? (T)v : defaultValue;
        }

        public string GetStringExtra(string name) { return Extra<string>(name, null); }
        public bool GetBooleanExtra(string name, bool defaultValue) { return Extra(name, defaultValue); }
        public int GetIntExtra(string name, int defaultValue) { return Extra(name, defaultValue); }
        public long GetLongExtra(string name, long defaultValue) { return Extra(name, defaultValue); }
        public double GetDoubleExtra(string name, double defaultValue) { return Extra(name, defaultValue); }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }

        /// <summary>-1 positive, -2 negative, -3 neutral (as Android's DialogInterface).</summary>
        public int Which { get; }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }

    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

    public enum Permission { Granted = 0, Denied = -1 }

    [Flags]
    public enum PackageInfoFlags { Activities = 1 }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }
        public string VersionName { get; internal set; }
        public int VersionCode { get; internal set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        readonly Assembly app;

        internal PackageManager(Assembly app) { this.app = app; }

        /// <summary>The app's package facts, read from its AndroidManifest.xml.</summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var m = Manifesto.De(app);
            if (packageName != m.Pacote) throw new NameNotFoundException(packageName);
            // The flags are ignored, so no activity list is filled in.
            return new PackageInfo { PackageName = m.Pacote, VersionName = m.VersaoNome, VersionCode = m.VersaoCodigo };
        }

        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        /// <summary>The device's resources; every context shares them.</summary>
        public static Resources System { get; } = new Resources();

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }
}
