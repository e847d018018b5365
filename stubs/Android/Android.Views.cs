// Stand-in of Android for this app: Android.Views and Android.Views.InputMethods.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Util;
using AndroidStandIn;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Mask = 255 }
    public enum MeasureSpecMode { Unspecified = 0, AtMost = -2147483648 }

    [Flags]
    public enum GravityFlags { Center = 17, Bottom = 80 }

    [Flags]
    public enum SoftInput { StateHidden = 2, StateAlwaysHidden = 3, AdjustPan = 32 }

    [Flags]
    public enum WindowManagerFlags { DrawsSystemBarBackgrounds = unchecked((int)0x80000000) }

    public class InflateException : Java.Lang.RuntimeException { public InflateException(string message) : base(message) { } }

    public class MotionEvent : Java.Lang.Object
    {
        readonly float x, y;
        internal MotionEvent(MotionEventActions action, float x, float y) { Action = action; this.x = x; this.y = y; }
        public MotionEventActions Action { get; }
        public float GetX() => x;
        public float GetY() => y;
    }

    public class View : Java.Lang.Object
    {
        internal ViewGroup parent;
        internal ViewTreeObserver observer;
        internal AttrSet Attrs;
        internal string BackgroundName;
        internal Window window;
        EventHandler click;
        IOnTouchListener touch;
        ViewStates visibility;
        bool enabled = true;
        int scrollY;
        ViewGroup.LayoutParams layoutParams;

        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context)
        {
            Attrs = attrs as AttrSet;
            if (Attrs != null) ReadAttributes(Attrs);
        }

        /// <summary>Reads the few layout attributes the stand-in keeps (see CONTRACT.md); subclasses add theirs.</summary>
        internal virtual void ReadAttributes(AttrSet a)
        {
            Id = a.IdValue("id");
            var v = a["visibility"];
            visibility = v == "gone" ? ViewStates.Gone : v == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            enabled = a["enabled"] != "false";
        }

        public Context Context { get; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public ViewGroup Parent => parent;
        public float Alpha { get; set; } = 1;
        public bool Clickable { get; set; }
        public bool Focusable { get; set; }
        public bool VerticalScrollBarEnabled { get; set; } = true;
        public int Width { get; internal set; }
        public int Height { get; internal set; }
        public int MeasuredHeight { get; internal set; }
        /// <summary>
        /// Every attached view returns the same shared binder, so tokens cannot tell windows apart;
        /// on Android each window has its own token.
        /// </summary>
        public Android.OS.IBinder WindowToken => IsAttachedToWindow ? WindowBinder.Instance : null;

        public ViewStates Visibility { get => visibility; set { visibility = value; Changed(); } }
        public bool Enabled { get => enabled; set { enabled = value; Changed(); } }
        public ViewGroup.LayoutParams LayoutParameters { get => layoutParams; set { layoutParams = value; Changed(); } }

        public bool IsAttachedToWindow => Root().window != null;
        public bool IsShown
        {
            get
            {
                for (View v = this; v != null; v = v.parent)
                    if (v.visibility != ViewStates.Visible || (v.parent != null && v.parent.ChildHidden(v))) return false;
                return IsAttachedToWindow;
            }
        }

        public event EventHandler Click { add { click += value; Clickable = true; } remove { click -= value; } }
        public bool HasOnClickListeners => click != null;

        public virtual bool PerformClick()
        {
            if (click == null) return false;
            click(this, EventArgs.Empty);
            return true;
        }

        public void SetOnTouchListener(IOnTouchListener listener) { touch = listener; }
        internal IOnTouchListener TouchListener => touch;
        public virtual bool OnTouchEvent(MotionEvent e) => Clickable;

        public int ScrollX { get; set; }
        public int ScrollY { get => scrollY; set => ScrollTo(ScrollX, value); }
        /// <summary>
        /// Only y is used; x is ignored and ScrollX is never set from here, unlike Android, which
        /// scrolls both axes.
        /// </summary>
        public virtual void ScrollTo(int x, int y)
        {
            if (y == scrollY) return;
            scrollY = y;
            Root().observer?.RaiseScrollChanged();
            Changed();
        }

        public bool Post(Action action) { Device.Current.Loop.Post(action); return true; }

        /// <summary>
        /// Ignored: nothing records the color, while Android repaints the background.
        /// </summary>
        public void SetBackgroundColor(Color color) { }
        public void SetBackgroundResource(int resid) { BackgroundName = Device.Current.Res.Name(resid); Changed(); }

        /// <summary>
        /// Only the width's size is read, falling back to the screen width when it is zero; the
        /// height spec and both modes are ignored, unlike Android, which honours them.
        /// </summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int w = MeasureSpec.GetSize(widthMeasureSpec);
            Layout.Measure(this, w > 0 ? w : Device.ScreenWidth);
        }
        public void RequestLayout() => Changed();
        public void Invalidate() => Changed();

        public ViewTreeObserver ViewTreeObserver
        {
            get { var r = Root(); return r.observer ?? (r.observer = new ViewTreeObserver()); }
        }

        public ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);

        public bool IsFocused => Device.Current.Focused == this;
        public virtual bool RequestFocus()
        {
            if (!Focusable || !IsShown) return false;
            Device.Current.Focused = this;
            return true;
        }

        public View FindViewById(int id) => Find(id);
        public T FindViewById<T>(int id) where T : View => (T)Find(id);
        internal virtual View Find(int id) => Id == id && id != 0 ? this : null;

        internal View Root() { var v = this; while (v.parent != null) v = v.parent; return v; }
        internal void Changed() => Device.Current?.Loop.MarkDirty();

        /// <summary>What the screen line shows for this view besides its id and type; null when it shows nothing.</summary>
        internal virtual string Describe()
        {
            var parts = (BackgroundName != null ? "bg=" + BackgroundName + " " : "") + (Alpha < 1 ? "alpha=" + Alpha.ToString(System.Globalization.CultureInfo.InvariantCulture) : "");
            return parts.Length == 0 ? null : parts.Trim();
        }

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;
            public static int GetSize(int measureSpec) => measureSpec & 0x3FFFFFFF;
        }

        sealed class WindowBinder : Java.Lang.Object, Android.OS.IBinder { public static readonly WindowBinder Instance = new WindowBinder(); }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public virtual void AddView(View child) => AddView(child, -1);
        public virtual void AddView(View child, int index) => AddView(child, index, child.LayoutParameters);
        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);
        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child.parent != null)
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.parent = this;
            child.LayoutParameters = Convert(@params);
            children.Insert(index < 0 || index > children.Count ? children.Count : index, child);
            if (child.observer != null)
            {
                ViewTreeObserver.Merge(child.observer);
                child.observer = null;
            }
            Changed();
        }

        public virtual void RemoveView(View child)
        {
            if (children.Remove(child)) { child.parent = null; Changed(); }
        }

        public virtual void RemoveAllViews()
        {
            foreach (var c in children) c.parent = null;
            children.Clear();
            Changed();
        }

        /// <summary>
        /// Empty: Android stops ancestors from intercepting the current gesture; here parents keep
        /// deciding as before.
        /// </summary>
        public void RequestDisallowInterceptTouchEvent(bool disallowIntercept) { }
        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        /// <summary>A child this group does not show (a closed drawer, a page not current, a hidden swipe panel).</summary>
        internal virtual bool ChildHidden(View child) => false;

        internal override View Find(int id)
        {
            if (Id == id && id != 0) return this;
            foreach (var c in children)
            {
                var f = c.Find(id);
                if (f != null) return f;
            }
            return null;
        }

        internal LayoutParams Convert(LayoutParams p)
        {
            p = p ?? NewParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            var want = NewParams(p.Width, p.Height);
            if (want.GetType() == p.GetType() || want.GetType().IsAssignableFrom(p.GetType())) return p;
            if (p is MarginLayoutParams m && want is MarginLayoutParams n)
            {
                n.LeftMargin = m.LeftMargin; n.TopMargin = m.TopMargin; n.RightMargin = m.RightMargin; n.BottomMargin = m.BottomMargin;
            }
            return want;
        }

        internal virtual LayoutParams NewParams(int width, int height) => new MarginLayoutParams(width, height);

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        LayoutInflater(Context context) { Context = context; }
        public Context Context { get; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public static LayoutInflater FromContext(Context context) => new LayoutInflater(context);
        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public View Inflate(int resource, ViewGroup root, bool attachToRoot) => Inflater.Inflate(Context, resource, root, attachToRoot);
    }

    public class ViewTreeObserver : Java.Lang.Object
    {
        readonly List<IOnGlobalLayoutListener> layoutListeners = new List<IOnGlobalLayoutListener>();
        public event EventHandler ScrollChanged;
        public event EventHandler GlobalLayout;

        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => layoutListeners.Add(listener);
        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => layoutListeners.Remove(listener);

        internal void Merge(ViewTreeObserver other)
        {
            layoutListeners.AddRange(other.layoutListeners);
            ScrollChanged += other.ScrollChanged;
            GlobalLayout += other.GlobalLayout;
        }

        internal void RaiseScrollChanged() => ScrollChanged?.Invoke(this, EventArgs.Empty);
        internal void RaiseGlobalLayout()
        {
            foreach (var l in layoutListeners.ToList()) l.OnGlobalLayout();
            GlobalLayout?.Invoke(this, EventArgs.Empty);
        }

        public interface IOnGlobalLayoutListener
        {
            void OnGlobalLayout();
        }
    }

    /// <summary>Only asks for a layout when started; the stand-in draws no frames and keeps no translation.</summary>
    public class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View view;
        internal ViewPropertyAnimator(View view) { this.view = view; }
        public ViewPropertyAnimator TranslationY(float value) => this;
        public ViewPropertyAnimator SetDuration(long duration) => this;
        public void Start() => view.RequestLayout();
    }

    public class Window : Java.Lang.Object
    {
        internal Window(View decor) { DecorView = decor; decor.window = this; }
        public View DecorView { get; }
        public View CurrentFocus => Device.Current.Focused?.Root() == DecorView ? Device.Current.Focused : null;
        /// <summary>
        /// Both window calls are ignored; Android applies the flags and the status bar color.
        /// </summary>
        public void AddFlags(WindowManagerFlags flags) { }
        public void SetStatusBarColor(Color color) { }
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    public class Display : Java.Lang.Object
    {
        public void GetSize(Point outSize) { outSize.X = Device.ScreenWidth; outSize.Y = Device.ScreenHeight; }
    }
}

namespace Android.OS
{
    public interface IBinder { }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction { Unspecified = 0, Search = 3, Done = 6 }
    [Flags] public enum HideSoftInputFlags { None = 0 }
    [Flags] public enum ShowFlags { Implicit = 1 }

    /// <summary>Only remembers whether the soft keyboard is up; the screen shows it.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        /// <summary>
        /// Ignores the token and flags and hides the keyboard whichever window asks; Android acts
        /// only when the token matches the window that has input focus.
        /// </summary>
        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags)
        {
            bool was = Device.Current.KeyboardShown;
            Device.Current.KeyboardShown = false;
            return was;
        }

        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            if (view == null || !view.IsFocused) return false;
            Device.Current.KeyboardShown = true;
            return true;
        }
    }
}
