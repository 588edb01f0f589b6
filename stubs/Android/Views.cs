// Stand-in for the Android host (not the real Android API): Android.Views and
// Android.Views.InputMethods. Views keep their state (text, ids, visibility, layout parameters,
// colours) and raise their events; nothing is measured or drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Views
{
    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 0x01,
        Left = 0x03,
        Right = 0x05,
        CenterVertical = 0x10,
        Center = 0x11,
        Top = 0x30,
        Bottom = 0x50,
    }

    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum SoftInput { StateUnspecified = 0, StateUnchanged = 1, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, AdjustResize = 0x10, AdjustPan = 0x20 }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() { }
    }

    public class View : Java.Lang.Object
    {
        public const int NoId = -1;

        public View(Context context) { Context = context; }

        public Context Context { get; }
        public int Id { get; set; } = NoId;
        public Java.Lang.Object Tag { get; set; }
        public ViewStates Visibility { get; set; } = ViewStates.Visible;
        public virtual bool Enabled { get; set; } = true;
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public ViewGroup Parent { get; internal set; }
        public Drawable Background { get; set; }
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public int MinimumWidth { get; private set; }
        public int MinimumHeight { get; private set; }

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public void SetBackgroundColor(Color color) { Background = new ColorDrawable(color); }

        /// <summary>
        /// A resource id of 0 still sets a drawable here, whereas Android clears the background
        /// when given 0.
        /// </summary>
        public void SetBackgroundResource(int resid) { Background = new ResourceDrawable(resid); }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom;
        }

        public void SetMinimumWidth(int minWidth) { MinimumWidth = minWidth; }

        public void SetMinimumHeight(int minHeight) { MinimumHeight = minHeight; }

        public void RefreshDrawableState() { }

        /// <summary>True when this view and all its parents are Visible.</summary>
        public bool IsShown
        {
            get
            {
                // Unlike Android, a view that is not attached to any window still counts as shown
                // here as long as it and its parents are Visible.
                for (View v = this; v != null; v = v.Parent)
                    if (v.Visibility != ViewStates.Visible) return false;
                return true;
            }
        }

        public bool IsFocused { get { return Context != null && Context.Foco == this; } }

        /// <summary>Takes the focus from the view that had it in the same context; both get FocusChange.</summary>
        public bool RequestFocus()
        {
            // Any visible view that has a context can take the focus here, whereas Android also
            // refuses a view that is not focusable.
            if (Context == null || Visibility != ViewStates.Visible) return false;
            var antigo = Context.Foco;
            if (antigo == this) return true;
            Context.Foco = this;
            antigo?.FocusChange?.Invoke(antigo, new FocusChangeEventArgs(false));
            FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            return true;
        }

        public void ClearFocus()
        {
            if (!IsFocused) return;
            Context.Foco = null;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(false));
        }

        /// <summary>Whether a tap on this view is its own (else it goes to the parent), as Android decides.</summary>
        internal bool Clicavel
        {
            get { return Click != null || LongClick != null || this is Android.Widget.Button || this is Android.Widget.ImageButton; }
        }

        /// <summary>Whether a long press on this view is its own (else it goes to the parent).</summary>
        internal bool Pressionavel { get { return LongClick != null; } }

        public virtual bool PerformClick()
        {
            if (Click == null) return false;
            Click(this, EventArgs.Empty);
            return true;
        }

        public bool PerformLongClick()
        {
            if (LongClick == null) return false;
            var e = new LongClickEventArgs(true);
            LongClick(this, e);
            return e.Handled;
        }

        public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }

        /// <summary>Depth-first search of this view and its children, views added in code included.</summary>
        public View FindViewById(int id)
        {
            if (Id == id) return this;
            var grupo = this as ViewGroup;
            if (grupo == null) return null;
            for (int i = 0; i < grupo.ChildCount; i++)
            {
                var achado = grupo.GetChildAt(i).FindViewById(id);
                if (achado != null) return achado;
            }
            return null;
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }

            public bool Handled { get; set; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }

            public bool HasFocus { get; }
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> filhos = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public int ChildCount { get { return filhos.Count; } }

        public View GetChildAt(int index) { return index >= 0 && index < filhos.Count ? filhos[index] : null; }

        public virtual void AddView(View child) { AddView(child, -1); }

        public void AddView(View child, ViewGroup.LayoutParams @params)
        {
            child.LayoutParameters = @params;
            AddView(child, -1);
        }

        public void AddView(View child, int index)
        {
            if (child.Parent != null)
                throw new InvalidOperationException("The specified child already has a parent. You must call RemoveView() on the child's parent first.");
            if (child.LayoutParameters == null) child.LayoutParameters = GenerateDefaultLayoutParams();
            child.Parent = this;
            if (index < 0) filhos.Add(child); else filhos.Insert(index, child);
        }

        public void RemoveView(View view)
        {
            if (filhos.Remove(view)) view.Parent = null;
        }

        public void RemoveAllViews()
        {
            foreach (var f in filhos) f.Parent = null;
            filhos.Clear();
        }

        protected virtual LayoutParams GenerateDefaultLayoutParams()
        {
            return new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        }

        /// <summary>Parameters for a child inflated from XML (layout_width/layout_height).</summary>
        internal virtual LayoutParams NovosParametros(int width, int height, float weight)
        {
            return new MarginLayoutParams(width, height);
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int FillParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public LayoutParams(LayoutParams source) : this(source.Width, source.Height) { }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }

            public MarginLayoutParams(LayoutParams source) : base(source) { }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom;
            }
        }
    }

    /// <summary>Builds views from the app's layout XML (see Layouts).</summary>
    public class LayoutInflater : Java.Lang.Object
    {
        internal LayoutInflater(Context context) { Context = context; }

        public Context Context { get; }

        public static LayoutInflater From(Context context) { return new LayoutInflater(context); }

        public View Inflate(int resource, ViewGroup root) { return Inflate(resource, root, root != null); }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            return Layouts.Inflar(Context, resource, root, attachToRoot);
        }
    }
}

namespace Android.Views.InputMethods
{
    [Flags]
    public enum ShowFlags { Implicit = 1, Forced = 2 }

    /// <summary>The soft keyboard: there is none, showing it only focuses the view.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager() { }

        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            // Here showing the keyboard only moves focus to the view; Android leaves focus
            // unchanged and shows no keyboard for a view that is not already focused.
            return view.RequestFocus();
        }
    }
}
