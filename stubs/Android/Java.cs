// Stand-in for the Android host (not the real Android API): the few Java types the app calls.
// Java.Lang holds only Object and Thread, so files that import both System and Java.Lang
// never meet an ambiguous name (no Java.Lang.Exception, String, EventArgs...).

namespace Java.Lang
{
    /// <summary>
    /// Base of the stand-in's objects. It can also wrap a plain value (a string, an int or any
    /// .NET object), which is what View.Tag and adapter items carry; ToString gives that value back.
    /// </summary>
    public class Object : System.IDisposable
    {
        internal readonly object Valor;

        public Object() { }

        internal Object(object valor) { Valor = valor; }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            IsDisposed = true;
        }

        protected virtual void Dispose(bool disposing) { }

        /// <summary>Wraps a .NET value, or returns it as it is when it already is a Java.Lang.Object.</summary>
        internal static Object Embrulhar(object valor)
        {
            if (valor == null) return null;
            return valor as Object ?? new Object(valor);
        }

        /// <summary>The wrapped .NET value, or the object itself.</summary>
        internal static object Desembrulhar(Object o)
        {
            if (o == null) return null;
            return o.Valor ?? o;
        }

        public static implicit operator Object(string valor) { return Embrulhar(valor); }

        public static implicit operator Object(int valor) { return new Object(valor); }

        public static explicit operator string(Object o)
        {
            if (o == null) return null;
            return o.Valor as string ?? o.ToString();
        }

        public override string ToString()
        {
            return Valor != null ? System.Convert.ToString(Valor, System.Globalization.CultureInfo.InvariantCulture) : base.ToString();
        }

        public override bool Equals(object obj)
        {
            if (Valor == null) return ReferenceEquals(this, obj);
            var outro = obj as Object;
            return Valor.Equals(outro != null ? outro.Valor : obj);
        }

        public override int GetHashCode()
        {
            return Valor != null ? Valor.GetHashCode() : base.GetHashCode();
        }
    }

    /// <summary>A Java thread: Start runs Run on a background .NET thread.</summary>
    public class Thread : Object
    {
        System.Threading.Thread thread;

        public Thread() { }

        public virtual void Run() { }

        public void Start()
        {
            thread = new System.Threading.Thread(Run) { IsBackground = true, Name = GetType().Name };
            thread.Start();
        }

        public bool IsAlive { get { return thread != null && thread.IsAlive; } }
    }
}

namespace Java.IO
{
    /// <summary>Thrown by the stand-in's Bluetooth streams once their socket is closed.</summary>
    public class IOException : System.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
    }
}

namespace Java.Util
{
    public sealed class UUID : Java.Lang.Object
    {
        readonly System.Guid guid;

        UUID(System.Guid guid) { this.guid = guid; }

        public static UUID FromString(string name) { return new UUID(System.Guid.Parse(name)); }

        public override string ToString() { return guid.ToString("D"); }

        public override bool Equals(object obj) { var u = obj as UUID; return u != null && u.guid == guid; }

        public override int GetHashCode() { return guid.GetHashCode(); }
    }
}

namespace Java.Security
{
    /// <summary>Placeholder: the namespace is imported by the app, nothing in it is used.</summary>
    public static class NamespacePlaceholder { }
}

namespace Javax.Net.Ssl
{
    /// <summary>Placeholder: the namespace is imported by the app, nothing in it is used.</summary>
    public static class NamespacePlaceholder { }
}
