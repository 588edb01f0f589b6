// Stand-in for the Android host (not the real Android API): Android.Widget. Widgets keep the
// state the app sets and reads, and raise the events it subscribes; Toast and PopupWindow are
// recorded by AndroidHost so the device can show them.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Imitates Android widgets by keeping each set value in plain properties. Text, check and item
    /// events fire inside the setter or call that causes them, while spinner selections are posted
    /// to AndroidHost.Atual's loop. Adapter views build a child for every item at once. Toasts and
    /// popups are handed to the host rather than shown by the widget itself.
    /// </summary>
    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public enum ToastLength { Short = 0, Long = 1 }

    public class TextView : View
    {
        string text = "";

        public TextView(Context context) : base(context) { }

        /// <summary>Never null ("" when empty). Setting it raises TextChanged.</summary>
        public string Text
        {
            get { return text; }
            set
            {
                var antigo = text;
                text = value ?? "";
                OnTextoMudou();
                TextChanged?.Invoke(this, new TextChangedEventArgs(text, 0, antigo.Length, text.Length));
            }
        }

        internal virtual void OnTextoMudou() { }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public string Hint { get; set; }
        public float TextSize { get; private set; }
        public int CurrentTextColor { get; private set; } = Color.Black.ToArgb();
        public Typeface Typeface { get; private set; }
        public GravityFlags Gravity { get; set; }
        public PaintFlags PaintFlags { get; set; }
        public InputTypes InputType { get; set; } = InputTypes.ClassText;
        public int Width { get; private set; }
        public int Height { get; private set; }
        public int MinHeight { get; private set; }
        public int MaxHeight { get; private set; } = int.MaxValue;
        public bool AllCaps { get; private set; }

        public void SetText(string text, BufferType type) { Text = text; }

        public void Append(string text) { Text = Text + text; }

        /// <summary>Keeps the size converted to pixels with the device's density.</summary>
        public void SetTextSize(ComplexUnitType unit, float size)
        {
            var dm = Android.Content.Res.Resources.System.DisplayMetrics;
            switch (unit)
            {
                case ComplexUnitType.Dip: TextSize = size * dm.Density; break;
                case ComplexUnitType.Sp: TextSize = size * dm.ScaledDensity; break;
                // Pt uses Density * 160 where Android uses the display's xdpi. In and Mm fall to
                // the default and are kept as plain pixels, whereas Android converts them with
                // xdpi.
                case ComplexUnitType.Pt: TextSize = size * dm.Density * 160f / 72f; break;
                default: TextSize = size; break;
            }
        }

        public void SetTextColor(Color color) { CurrentTextColor = color.ToArgb(); }

        public void SetTypeface(Typeface tf, TypefaceStyle style)
        {
            // Android derives the face from style: Typeface.DefaultFromStyle when tf is null, or
            // Typeface.Create(tf, style) otherwise. Here a non-null tf is kept as is, and any
            // style but Bold gives Typeface.Default, so Italic and BoldItalic are lost.
            Typeface = tf ?? (style == TypefaceStyle.Bold ? Typeface.DefaultBold : Typeface.Default);
        }

        public void SetWidth(int pixels) { Width = pixels; }
        /// <summary>As on Android, exactly that tall: the minimum and the maximum height.</summary>
        public void SetHeight(int pixels) { Height = MinHeight = MaxHeight = pixels; }
        public void SetMinHeight(int minHeight) { MinHeight = minHeight; }
        public void SetMaxHeight(int maxHeight) { MaxHeight = maxHeight; }
        public void SetAllCaps(bool allCaps) { AllCaps = allCaps; }

        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }

        public int SelectionStart { get; private set; }
        public int SelectionEnd { get; private set; }

        internal override void OnTextoMudou() { SelectionStart = SelectionEnd = Text.Length; }

        public void SetSelection(int index)
        {
            if (index < 0 || index > Text.Length) throw new IndexOutOfRangeException("setSelection " + index + " out of bounds");
            SelectionStart = SelectionEnd = index;
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class CompoundButton : Button
    {
        bool marcado;

        public CompoundButton(Context context) : base(context) { }

        public virtual bool Checked
        {
            get { return marcado; }
            set
            {
                if (marcado == value) return;
                marcado = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public virtual void Toggle() { Checked = !Checked; }

        /// <summary>A tap toggles the button, then raises Click (as Android does).</summary>
        public override bool PerformClick()
        {
            Toggle();
            base.PerformClick();
            return true;
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }

            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }

        /// <summary>Checking a radio button unchecks the others of its RadioGroup.</summary>
        public override bool Checked
        {
            get { return base.Checked; }
            set
            {
                base.Checked = value;
                var grupo = Parent as RadioGroup;
                if (value && grupo != null) grupo.Desmarcar(this);
            }
        }

        /// <summary>A tap only checks it; it never unchecks.</summary>
        public override void Toggle()
        {
            if (!Checked) Checked = true;
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }

        /// <summary>The drawable resource id shown (0 when none).</summary>
        internal int Imagem { get; private set; }

        internal Android.Net.Uri ImagemUri { get; private set; }

        public ScaleType ImageScaleType { get; private set; } = ScaleType.FitCenter;

        public void SetImageResource(int resId) { Imagem = resId; ImagemUri = null; }

        public void SetImageURI(Android.Net.Uri uri) { ImagemUri = uri; Imagem = 0; }

        public void SetScaleType(ScaleType scaleType) { ImageScaleType = scaleType; }

        public sealed class ScaleType : Java.Lang.Object
        {
            readonly string nome;

            ScaleType(string nome) { this.nome = nome; }

            public static ScaleType Center { get; } = new ScaleType("Center");
            public static ScaleType CenterCrop { get; } = new ScaleType("CenterCrop");
            public static ScaleType FitCenter { get; } = new ScaleType("FitCenter");
            public static ScaleType FitXy { get; } = new ScaleType("FitXy");

            public override string ToString() { return nome; }
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }

        public Orientation Orientation { get; set; } = Orientation.Horizontal;

        public GravityFlags Gravity { get; private set; }

        public void SetGravity(GravityFlags gravity) { Gravity = gravity; }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
        {
            return Orientation == Orientation.Vertical
                ? new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent)
                : new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        }

        internal override ViewGroup.LayoutParams NovosParametros(int width, int height, float weight)
        {
            return new LayoutParams(width, height, weight);
        }

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }

            public float Weight { get; set; }
            public GravityFlags Gravity { get; set; }
        }
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context) { Orientation = Orientation.Vertical; }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
        {
            return new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
        }

        internal override ViewGroup.LayoutParams NovosParametros(int width, int height, float weight)
        {
            return new LayoutParams(width, height, weight);
        }

        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public LayoutParams(int width, int height, float weight) : base(width, height, weight) { }
        }
    }

    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context) { }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
        {
            return new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        }

        internal override ViewGroup.LayoutParams NovosParametros(int width, int height, float weight)
        {
            return new LayoutParams(width, height, weight);
        }

        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public LayoutParams(int width, int height, float weight) : base(width, height, weight) { }
        }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { Orientation = Orientation.Vertical; }

        public int CheckedRadioButtonId
        {
            get
            {
                for (int i = 0; i < ChildCount; i++)
                {
                    var r = GetChildAt(i) as RadioButton;
                    if (r != null && r.Checked) return r.Id;
                }
                return -1;
            }
        }

        public void Check(int id)
        {
            var r = FindViewById(id) as RadioButton;
            if (r != null) r.Checked = true;
        }

        internal void Desmarcar(RadioButton exceto)
        {
            for (int i = 0; i < ChildCount; i++)
            {
                var r = GetChildAt(i) as RadioButton;
                if (r != null && r != exceto) r.Checked = false;
            }
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }

        internal override ViewGroup.LayoutParams NovosParametros(int width, int height, float weight)
        {
            return new LayoutParams(width, height);
        }

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public GravityFlags Gravity { get; set; }
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
    }

    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context) { }

        public long MinDate { get; set; }
        public long MaxDate { get; set; }
        public int Year { get; private set; }
        /// <summary>0-based month, as on Android.</summary>
        public int Month { get; private set; }
        public int DayOfMonth { get; private set; }

        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            // The values are stored as given, with no clamping to MinDate and MaxDate as Android
            // does. Before the first call all three are 0, whereas Android starts at the current
            // date.
            Year = year; Month = month; DayOfMonth = dayOfMonth;
        }

        internal DateTime Data { get { return new DateTime(Year, Month + 1, DayOfMonth); } }
    }

    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter { }

    public interface ISpinnerAdapter : IAdapter { }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        protected BaseAdapter() { }

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);

        internal event EventHandler Mudou;

        public virtual void NotifyDataSetChanged() { Mudou?.Invoke(this, EventArgs.Empty); }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        protected BaseAdapter() { }

        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position) { return Java.Lang.Object.Embrulhar(this[position]); }
    }

    /// <summary>A list of items shown as TextViews (their ToString), e.g. a Spinner's entries.</summary>
    public class ArrayAdapter<T> : BaseAdapter<T>
    {
        readonly Context context;
        readonly List<T> itens;

        public ArrayAdapter(Context context, int textViewResourceId) : this(context, textViewResourceId, new List<T>()) { }

        public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : this(context, textViewResourceId, (IList<T>)objects) { }

        /// <summary>
        /// textViewResourceId is ignored, and GetView always makes a plain TextView, whereas
        /// Android inflates that layout resource for each row.
        /// </summary>
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            this.context = context;
            itens = new List<T>(objects);
        }

        public Context Context { get { return context; } }

        public override T this[int position] { get { return itens[position]; } }

        public override int Count { get { return itens.Count; } }

        public override long GetItemId(int position) { return position; }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var tv = convertView as TextView ?? new TextView(context);
            tv.Text = Convert.ToString(itens[position]);
            return tv;
        }

        public int GetPosition(T item) { return itens.IndexOf(item); }

        public void Add(T item) { itens.Add(item); NotifyDataSetChanged(); }

        public void Clear() { itens.Clear(); NotifyDataSetChanged(); }

        /// <summary>
        /// Does nothing in this stub; on Android it sets the layout inflated for the drop-down
        /// rows.
        /// </summary>
        public void SetDropDownViewResource(int resource) { }
    }

    /// <summary>A view whose children come from an adapter.</summary>
    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context) { }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        internal virtual IAdapter AdapterBruto { get { return null; } }

        public int SelectedItemPosition { get; protected set; } = -1;

        public Java.Lang.Object SelectedItem
        {
            get
            {
                var a = AdapterBruto;
                int p = SelectedItemPosition;
                return a != null && p >= 0 && p < a.Count ? a.GetItem(p) : null;
            }
        }

        /// <summary>A tap on the item shown by view (device/tests): raises ItemClick.</summary>
        public bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null) return false;
            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        internal void NotificarSelecao(int position)
        {
            var a = AdapterBruto;
            var view = a != null && position >= 0 && position < a.Count ? a.GetView(position, null, this) : null;
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, view, position, a != null && position >= 0 ? a.GetItemId(position) : -1));
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent; View = view; Position = position; Id = id;
            }

            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent; View = view; Position = position; Id = id;
            }

            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public class AbsSpinner : AdapterView
    {
        ISpinnerAdapter adapter;
        int notificada = -1;

        public AbsSpinner(Context context) : base(context) { }

        internal override IAdapter AdapterBruto { get { return adapter; } }

        public ISpinnerAdapter Adapter
        {
            get { return adapter; }
            set
            {
                var antigo = adapter as BaseAdapter;
                if (antigo != null) antigo.Mudou -= AdapterMudou;
                adapter = value;
                var novo = adapter as BaseAdapter;
                if (novo != null) novo.Mudou += AdapterMudou;
                notificada = -1;
                SelectedItemPosition = adapter != null && adapter.Count > 0 ? 0 : -1;
                AdapterMudou(this, EventArgs.Empty);
            }
        }

        public void SetSelection(int position)
        {
            if (adapter == null || position < 0 || position >= adapter.Count) return;
            SelectedItemPosition = position;
            AgendarNotificacao();
        }

        void AdapterMudou(object sender, EventArgs e)
        {
            if (adapter != null && SelectedItemPosition >= adapter.Count) SelectedItemPosition = adapter.Count - 1;
            if (adapter != null && SelectedItemPosition < 0 && adapter.Count > 0) SelectedItemPosition = 0;
            MostrarItens();
            AgendarNotificacao();
        }

        internal virtual void MostrarItens() { }

        /// <summary>As on Android, ItemSelected comes after the change, from the main loop, and only when the position differs from the last one notified.</summary>
        void AgendarNotificacao()
        {
            var host = AndroidHost.Atual;
            if (host == null) return;
            host.Postar(() =>
            {
                if (SelectedItemPosition < 0 || SelectedItemPosition == notificada) return;
                notificada = SelectedItemPosition;
                NotificarSelecao(notificada);
            });
        }
    }

    public class Spinner : AbsSpinner
    {
        public Spinner(Context context) : base(context) { }
    }

    /// <summary>Shows every item of its adapter as a child view; a tap on one raises ItemClick.</summary>
    public class Gallery : AbsSpinner
    {
        public Gallery(Context context) : base(context) { }

        internal override void MostrarItens()
        {
            RemoveAllViews();
            var a = Adapter;
            if (a == null) return;
            for (int i = 0; i < a.Count; i++)
            {
                var v = a.GetView(i, null, this);
                if (v != null) AddView(v);
            }
        }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    /// <summary>Shows every item of its adapter as a child view; a tap on one raises ItemClick.</summary>
    public class ListView : AdapterView
    {
        IListAdapter adapter;

        public ListView(Context context) : base(context) { }

        internal override IAdapter AdapterBruto { get { return adapter; } }

        public IListAdapter Adapter
        {
            get { return adapter; }
            set
            {
                // Every child is built once here, and a later NotifyDataSetChanged from the
                // adapter is not followed. Android creates only the visible rows and refreshes
                // them when the data changes.
                adapter = value;
                RemoveAllViews();
                if (adapter == null) return;
                for (int i = 0; i < adapter.Count; i++)
                {
                    var v = adapter.GetView(i, null, this);
                    if (v != null) AddView(v);
                }
            }
        }
    }

    public class Toast : Java.Lang.Object
    {
        Toast(Context context, string text, ToastLength duration)
        {
            Context = context; Text = text; Duration = duration;
        }

        public Context Context { get; }
        public string Text { get; }
        public ToastLength Duration { get; }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(context, text, duration);
        }

        /// <summary>Recorded by the host (AndroidHost.Toasts).</summary>
        public void Show() { AndroidHost.Atual?.RegistrarToast(this); }
    }

    public class PopupWindow : Java.Lang.Object
    {
        public PopupWindow(View contentView, int width, int height, bool focusable)
        {
            ContentView = contentView; Width = width; Height = height; Focusable = focusable;
        }

        public PopupWindow(View contentView, int width, int height) : this(contentView, width, height, false) { }

        public View ContentView { get; }
        public int Width { get; }
        public int Height { get; }
        public bool Focusable { get; }
        public bool IsShowing { get; private set; }

        public event EventHandler DismissEvent;

        /// <summary>Recorded by the host as an open window over the activity.</summary>
        public void ShowAtLocation(View parent, GravityFlags gravity, int x, int y)
        {
            // gravity, x and y are ignored in this stub; Android places the window on screen by
            // them.
            IsShowing = true;
            AndroidHost.Atual?.RegistrarPopup(this);
        }

        public void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            AndroidHost.Atual?.RemoverPopup(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}
