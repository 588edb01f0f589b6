// Stand-in for the Android host (not the real Android API): the app's resources. Ids are
// resolved by reflection over the app's own Resource class (Resource.Layout, Resource.Id,
// Resource.Drawable...), and layouts are read from <Resources folder>/layout/<name>.axml.
// The Resources folder is $ANDROID_RES_DIR, else "Resources" beside the app's assembly.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Widget;

namespace Android.Views
{
    /// <summary>The app's Resource class, read by reflection.</summary>
    internal sealed class RecursosApp
    {
        static readonly Dictionary<Assembly, RecursosApp> cache = new Dictionary<Assembly, RecursosApp>();
        static int proximoId = 0x0F000001;

        readonly Assembly app;
        // class name ("Layout", "Id", "Drawable"...) -> resource name -> value
        readonly Dictionary<string, Dictionary<string, int>> valores = new Dictionary<string, Dictionary<string, int>>(StringComparer.OrdinalIgnoreCase);

        RecursosApp(Assembly app)
        {
            this.app = app;
            Type[] tipos;
            try { tipos = app.GetTypes(); }
            catch (ReflectionTypeLoadException e) { tipos = e.Types.Where(t => t != null).ToArray(); }
            var resource = tipos.Where(t => t.Name == "Resource" && !t.IsNested)
                .OrderByDescending(t => t.GetNestedType("Layout") != null)
                .FirstOrDefault();
            if (resource == null) return;
            foreach (var classe in resource.GetNestedTypes())
            {
                var mapa = new Dictionary<string, int>();
                foreach (var f in classe.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    mapa[f.Name] = (int)(f.IsLiteral ? f.GetRawConstantValue() : f.GetValue(null));
                valores[classe.Name] = mapa;
            }
        }

        public static RecursosApp De(Assembly app)
        {
            lock (cache)
            {
                RecursosApp r;
                if (!cache.TryGetValue(app, out r)) cache[app] = r = new RecursosApp(app);
                return r;
            }
        }

        /// <summary>The folder of the app's assembly (its original place, even when shadow-copied).</summary>
        public static string PastaDe(Assembly app)
        {
            string caminho = app.Location;
            try
            {
#pragma warning disable SYSLIB0012
                var u = new Uri(app.CodeBase);
#pragma warning restore SYSLIB0012
                if (u.IsFile) caminho = u.LocalPath;
            }
            catch (Exception) { }
            return Path.GetDirectoryName(caminho);
        }

        public string PastaRecursos
        {
            get { return Environment.GetEnvironmentVariable("ANDROID_RES_DIR") ?? Path.Combine(PastaDe(app), "Resources"); }
        }

        Dictionary<string, int> Classe(string classe)
        {
            Dictionary<string, int> mapa;
            lock (valores)
            {
                if (!valores.TryGetValue(classe, out mapa)) valores[classe] = mapa = new Dictionary<string, int>();
            }
            return mapa;
        }

        public string Nome(string classe, int valor)
        {
            lock (valores) return Classe(classe).FirstOrDefault(p => p.Value == valor).Key;
        }

        /// <summary>Resource.Id.{nome}, or -1.</summary>
        public int IdExistente(string nome)
        {
            int v;
            lock (valores) return Classe("Id").TryGetValue(nome, out v) ? v : -1;
        }

        /// <summary>Resource.Id.{nome}; an id the class lacks gets a new value (as aapt would give it).</summary>
        public int Id(string nome)
        {
            lock (valores)
            {
                var ids = Classe("Id");
                int v;
                if (!ids.TryGetValue(nome, out v)) ids[nome] = v = proximoId++;
                return v;
            }
        }

        /// <summary>"@drawable/x", "@mipmap/x"... to Resource.Drawable.x..., 0 when unknown.</summary>
        public int Referencia(string referencia)
        {
            var partes = referencia.TrimStart('@', '+').Split('/');
            int v;
            lock (valores) return partes.Length == 2 && Classe(partes[0]).TryGetValue(partes[1], out v) ? v : 0;
        }

        /// <summary>"drawable/x" for a resource value, or null.</summary>
        public string NomeDoRecurso(int valor)
        {
            lock (valores)
            {
                foreach (var c in valores)
                    foreach (var p in c.Value)
                        if (p.Value == valor && c.Key != "Id") return c.Key.ToLowerInvariant() + "/" + p.Key;
            }
            return null;
        }

        public string ArquivoLayout(string nome)
        {
            var pasta = Path.Combine(PastaRecursos, "layout");
            foreach (var ext in new[] { ".axml", ".xml" })
            {
                var arquivo = Path.Combine(pasta, nome + ext);
                if (File.Exists(arquivo)) return arquivo;
            }
            if (Directory.Exists(pasta))
            {
                var achado = Directory.GetFiles(pasta).FirstOrDefault(f =>
                    string.Equals(Path.GetFileNameWithoutExtension(f), nome, StringComparison.OrdinalIgnoreCase));
                if (achado != null) return achado;
            }
            throw new FileNotFoundException("Layout '" + nome + "' not found in " + pasta + " (set ANDROID_RES_DIR or ship Resources/layout with the app).");
        }
    }

    /// <summary>Builds a view tree from a layout file.</summary>
    internal static class Layouts
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        public static View Inflar(Context contexto, int layoutId, ViewGroup raiz, bool anexar)
        {
            var recursos = RecursosApp.De(contexto.AssemblyDoApp);
            var nome = recursos.Nome("Layout", layoutId);
            if (nome == null) throw new ArgumentException("Layout id " + layoutId + " (0x" + layoutId.ToString("x") + ") is not in the app's Resource.Layout.");
            var elemento = XDocument.Load(recursos.ArquivoLayout(nome)).Root;
            var view = Criar(contexto, recursos, elemento, raiz);
            if (raiz != null && anexar)
            {
                raiz.AddView(view);
                return raiz;
            }
            return view;
        }

        static View Criar(Context contexto, RecursosApp recursos, XElement e, ViewGroup pai)
        {
            // An include here inflates only the referenced layout and ignores the include
            // element's own id, visibility and layout_* attributes, whereas Android applies them
            // to the root of the included layout.
            if (e.Name.LocalName == "include")
            {
                var layout = recursos.Referencia((string)e.Attribute("layout") ?? "");
                return Inflar(contexto, layout, pai, false);
            }
            var view = Nova(e.Name.LocalName, contexto);
            float peso = 0;
            float.TryParse(Atributo(e, "layout_weight"), NumberStyles.Float, CultureInfo.InvariantCulture, out peso);
            int largura = Dimensao(Atributo(e, "layout_width")), altura = Dimensao(Atributo(e, "layout_height"));
            view.LayoutParameters = pai != null ? pai.NovosParametros(largura, altura, peso) : new ViewGroup.MarginLayoutParams(largura, altura);
            Aplicar(view, e, recursos);
            var grupo = view as ViewGroup;
            if (grupo != null)
                foreach (var filho in e.Elements())
                    grupo.AddView(Criar(contexto, recursos, filho, grupo));
            return view;
        }

        static View Nova(string nome, Context c)
        {
            // Only the element names listed below are built, and any other name throws, including
            // merge and custom view classes; Android instead handles merge and inflates any View
            // subclass that a layout names.
            switch (nome.Substring(nome.LastIndexOf('.') + 1))
            {
                case "View": return new View(c);
                case "TextView": return new TextView(c);
                case "EditText": return new EditText(c);
                case "Button": return new Button(c);
                case "CheckBox": return new CheckBox(c);
                case "RadioButton": return new RadioButton(c);
                case "RadioGroup": return new RadioGroup(c);
                case "ImageView": return new ImageView(c);
                case "ImageButton": return new ImageButton(c);
                case "Spinner": return new Spinner(c);
                case "ListView": return new ListView(c);
                case "LinearLayout": return new LinearLayout(c);
                case "TableLayout": return new TableLayout(c);
                case "TableRow": return new TableRow(c);
                case "FrameLayout": return new FrameLayout(c);
                case "RelativeLayout": return new RelativeLayout(c);
                case "ScrollView": return new ScrollView(c);
                case "HorizontalScrollView": return new HorizontalScrollView(c);
                default: throw new NotSupportedException("Layout element <" + nome + "> is not provided by the Android stand-in.");
            }
        }

        static string Atributo(XElement e, string nome) { return (string)e.Attribute(android + nome); }

        /// <summary>match_parent/fill_parent, wrap_content, NNdp/NNdip/NNsp (times the density), NNpx.</summary>
        static int Dimensao(string valor)
        {
            if (valor == null || valor == "wrap_content") return ViewGroup.LayoutParams.WrapContent;
            if (valor == "match_parent" || valor == "fill_parent") return ViewGroup.LayoutParams.MatchParent;
            var numero = new string(valor.TakeWhile(ch => char.IsDigit(ch) || ch == '.' || ch == '-').ToArray());
            float n;
            if (!float.TryParse(numero, NumberStyles.Float, CultureInfo.InvariantCulture, out n))
                throw new FormatException("Layout dimension '" + valor + "' is not understood.");
            var unidade = valor.Substring(numero.Length);
            float densidade = Android.Content.Res.Resources.System.DisplayMetrics.Density;
            // Every unit other than px is multiplied by the density here, so sp ignores the font
            // scale and pt, in or mm are not converted as Android converts them; a reference such
            // as @dimen/x is not resolved and throws.
            return (int)Math.Round(unidade == "px" || unidade == "" ? n : n * densidade);
        }

        static void Aplicar(View view, XElement e, RecursosApp recursos)
        {
            string v;
            if ((v = Atributo(e, "id")) != null) view.Id = recursos.Id(v.Substring(v.IndexOf('/') + 1));
            if ((v = Atributo(e, "tag")) != null) view.Tag = v;
            if ((v = Atributo(e, "visibility")) != null)
                view.Visibility = v == "gone" ? ViewStates.Gone : v == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if ((v = Atributo(e, "enabled")) != null) view.Enabled = v != "false";
            if ((v = Atributo(e, "background")) != null)
            {
                if (v.StartsWith("#")) view.SetBackgroundColor(Cor(v));
                else view.SetBackgroundResource(recursos.Referencia(v));
            }
            var tv = view as TextView;
            if (tv != null)
            {
                // Text is stored as written, so an @string/x reference stays as literal text
                // instead of being looked up as Android would.
                if ((v = Atributo(e, "text")) != null) tv.Text = v.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"");
                if ((v = Atributo(e, "hint")) != null) tv.Hint = v;
                // Only literal # colours are applied; an @color reference or a colour state list
                // is skipped, whereas Android resolves it.
                if ((v = Atributo(e, "textColor")) != null && v.StartsWith("#")) tv.SetTextColor(Cor(v));
                if ((v = Atributo(e, "inputType")) != null) tv.InputType = TipoEntrada(v);
                if ((v = Atributo(e, "password")) == "true") tv.InputType |= InputTypes.TextVariationPassword;
            }
            var cb = view as CompoundButton;
            if (cb != null && Atributo(e, "checked") == "true") cb.Checked = true;
            var img = view as ImageView;
            if (img != null && (v = Atributo(e, "src")) != null) img.SetImageResource(recursos.Referencia(v));
            var ll = view as LinearLayout;
            if (ll != null && (v = Atributo(e, "orientation")) != null)
                ll.Orientation = v == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
        }

        static InputTypes TipoEntrada(string valor)
        {
            var tipo = InputTypes.Null;
            foreach (var parte in valor.Split('|'))
            {
                switch (parte.Trim())
                {
                    case "text": tipo |= InputTypes.ClassText; break;
                    case "textPassword": tipo |= InputTypes.ClassText | InputTypes.TextVariationPassword; break;
                    case "number": tipo |= InputTypes.ClassNumber; break;
                    case "numberDecimal": tipo |= InputTypes.ClassNumber | InputTypes.NumberFlagDecimal; break;
                    case "numberPassword": tipo |= InputTypes.ClassNumber | InputTypes.NumberVariationPassword; break;
                    case "phone": tipo |= InputTypes.ClassPhone; break;
                }
            }
            // Names not listed add nothing, so flags such as textCapSentences are dropped, and a
            // value of none falls back to ClassText, whereas Android maps inputType none to no
            // input class.
            return tipo == InputTypes.Null ? InputTypes.ClassText : tipo;
        }

        static Color Cor(string hex)
        {
            var s = hex.TrimStart('#');
            // Only #RRGGBB and #AARRGGBB are read as Android reads them; the short #RGB and #ARGB
            // forms that Android also accepts are not expanded here.
            if (s.Length == 6) s = "FF" + s;
            var argb = uint.Parse(s, NumberStyles.HexNumber);
            return Color.Argb((int)(argb >> 24), (int)(argb >> 16) & 0xFF, (int)(argb >> 8) & 0xFF, (int)argb & 0xFF);
        }
    }
}
