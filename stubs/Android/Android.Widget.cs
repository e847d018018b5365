// Stand-in of Android for this app: Android.Widget.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using AndroidStandIn;

namespace Android.Widget
{
    public enum ToastLength { Long = 1 }

    public class TextView : View
    {
        string text = "", hint;
        List<IInputFilter> filters = new List<IInputFilter>();

        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        internal override void ReadAttributes(AttrSet a)
        {
            base.ReadAttributes(a);
            text = a["text"] ?? "";
            hint = a["hint"];
            var input = a["inputType"] ?? "";
            // Any inputType naming Password becomes a text password here, so numberPassword loses
            // its number class; every other inputType is left unset, unlike Android.
            if (input.Contains("Password")) InputType = InputTypes.ClassText | InputTypes.TextVariationPassword;
            var ime = a["imeOptions"] ?? "";
            // Only actionSearch is read; other imeOptions stay Unspecified.
            ImeOptions = ime.Contains("actionSearch") ? ImeAction.Search : ImeAction.Unspecified;
        }

        public string Text
        {
            get => text;
            set
            {
                var v = value ?? "";
                // Only length filters act, cutting the text to their Max; other filters are kept
                // but never run, while Android runs every filter on text it sets.
                foreach (var f in filters.OfType<InputFilterLengthFilter>())
                    if (v.Length > f.Max) v = v.Substring(0, f.Max);
                text = v;
                Changed();
                TextChanged?.Invoke(this, new TextChangedEventArgs());
            }
        }

        /// <summary>
        /// Setting keeps only the string, so spans are dropped, and each get returns a fresh
        /// unstyled copy.
        /// </summary>
        public Java.Lang.ICharSequence TextFormatted { get => new SpannableStringBuilder(text); set => Text = value?.ToString(); }
        public string Hint { get => hint; set { hint = value; Changed(); } }
        public float TextSize { get; set; } = 14;
        public InputTypes InputType { get; set; }
        public ImeAction ImeOptions { get; set; }
        public PaintFlags PaintFlags { get; set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        /// <summary>
        /// These styling calls are ignored and store nothing; Android applies each one to the text.
        /// </summary>
        public void SetTextColor(Color color) { }
        public void SetTypeface(Typeface tf) { }
        public void SetShadowLayer(float radius, float dx, float dy, Color color) { }
        public void SetHorizontallyScrolling(bool whether) { }
        public void SetMaxLines(int maxLines) { }
        public void SetSingleLine() { }
        public void SetFilters(IInputFilter[] filters) { this.filters = filters.ToList(); }

        internal void RaiseEditorAction()
        {
            var action = ImeOptions == ImeAction.Unspecified ? ImeAction.Done : ImeOptions;
            var args = new EditorActionEventArgs(action);
            if (EditorAction != null) EditorAction(this, args);
        }

        internal bool IsPassword
        {
            get
            {
                var variation = (int)InputType & 0xff0;
                return variation == (int)InputTypes.TextVariationPassword;
            }
        }

        internal override string Describe()
        {
            var parts = new List<string>();
            if (text.Length > 0) parts.Add(ScreenText.Quote(IsPassword ? new string('*', text.Length) : text));
            else if (!string.IsNullOrEmpty(hint)) parts.Add("hint=" + ScreenText.Quote(hint));
            if (!Enabled) parts.Add("disabled");
            if (IsFocused && this is EditText) parts.Add("focused");
            var b = base.Describe();
            if (b != null) parts.Add(b);
            return parts.Count > 0 || this is EditText ? string.Join(" ", parts) : null;
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(ImeAction actionId) { ActionId = actionId; }
            public ImeAction ActionId { get; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { Focusable = true; }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Focusable = true; }
        /// <summary>
        /// Empty: no selection is kept, unlike Android, which selects all the text.
        /// </summary>
        public void SelectAll() { }
    }

    public class Button : TextView
    {
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class CompoundButton : Button
    {
        bool isChecked;
        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        internal override void ReadAttributes(AttrSet a) { base.ReadAttributes(a); isChecked = a["checked"] == "true"; }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                Changed();
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public void Toggle() => Checked = !Checked;
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>
        /// Always returns true, even with no click listener; Android returns whether a listener
        /// handled the click.
        /// </summary>
        public override bool PerformClick()
        {
            Toggle();
            base.PerformClick();
            return true;
        }

        internal override string Describe() => (isChecked ? "[x] " : "[ ] ") + base.Describe();

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        internal string Image { get; set; }
        public void SetImageResource(int resId) { Image = Device.Current.Res.Name(resId); Changed(); }
        internal override string Describe()
        {
            var b = base.Describe();
            return Image == null ? b : "img=" + Image + (b == null ? "" : " " + b);
        }
    }

    public class ProgressBar : View
    {
        int progress, max = 100;
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        internal override void ReadAttributes(AttrSet a)
        {
            base.ReadAttributes(a);
            if (int.TryParse(a["max"], out var m)) max = m;
        }

        public int Max { get => max; set { max = value; if (progress > max) SetProgress(max, false); } }
        public int Progress { get => progress; set => SetProgress(value, false); }

        internal virtual void SetProgress(int value, bool fromUser)
        {
            value = Math.Max(0, Math.Min(max, value));
            if (value == progress) return;
            progress = value;
            Changed();
            OnProgress(fromUser);
        }

        internal virtual void OnProgress(bool fromUser) { }
        internal override string Describe() => "progress=" + progress + "/" + max;
    }

    public abstract class AbsSeekBar : ProgressBar
    {
        protected AbsSeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class SeekBar : AbsSeekBar
    {
        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        internal override void OnProgress(bool fromUser) => ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(fromUser));

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(bool fromUser) { FromUser = fromUser; }
            public bool FromUser { get; }
        }
    }

    /// <summary>Five stars; the rating is kept as progress in halves.</summary>
    public class RatingBar : AbsSeekBar
    {
        public RatingBar(Context context, IAttributeSet attrs) : base(context, attrs) { Max = 10; }

        public float Rating { get => Progress / 2f; set => SetProgress((int)Math.Round(value * 2), false); }
        public event EventHandler<RatingBarChangeEventArgs> RatingBarChange;
        /// <summary>
        /// The event args carry neither the rating nor a from-user flag, and fromUser is dropped,
        /// unlike Xamarin.Android's args, which carry both.
        /// </summary>
        internal override void OnProgress(bool fromUser) => RatingBarChange?.Invoke(this, new RatingBarChangeEventArgs());
        internal override string Describe() => "rating=" + Rating.ToString(System.Globalization.CultureInfo.InvariantCulture) + "/5";

        public class RatingBarChangeEventArgs : EventArgs { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }

        internal override ViewGroup.LayoutParams NewParams(int width, int height) => new LayoutParams(width, height);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        internal override ViewGroup.LayoutParams NewParams(int width, int height) => new LayoutParams(width, height);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        internal override ViewGroup.LayoutParams NewParams(int width, int height) => new LayoutParams(width, height);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>Clamps to the content once laid out, as Android does.</summary>
        public override void ScrollTo(int x, int y)
        {
            var child = GetChildAt(0);
            if (Height > 0 && child != null) y = Math.Max(0, Math.Min(y, Math.Max(0, child.Height - Height)));
            base.ScrollTo(x, y);
        }

        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
        public override bool OnInterceptTouchEvent(MotionEvent ev) => ev.Action == MotionEventActions.Move;
        public override bool OnTouchEvent(MotionEvent e) => true;
    }

    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context) { }
    }

    public interface IAdapter
    {
        int Count { get; }
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter { }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal readonly List<AdapterView> Views = new List<AdapterView>();

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
        public virtual void NotifyDataSetChanged() { foreach (var v in Views) v.DataChanged(); }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public class ArrayAdapter : BaseAdapter
    {
        internal readonly Context context;
        internal readonly int resource;
        internal int dropDownResource;
        internal ArrayAdapter(Context context, int resource) { this.context = context; this.resource = dropDownResource = resource; }

        internal virtual int ItemCount => 0;
        internal virtual string ItemText(int position) => null;
        public override int Count => ItemCount;
        /// <summary>
        /// Fixed null: through a base ArrayAdapter reference no item comes back, while Android
        /// gives the item at the position; ArrayAdapter&lt;T&gt; hides this with a typed GetItem.
        /// </summary>
        public override Java.Lang.Object GetItem(int position) => null;
        public override long GetItemId(int position) => position;
        public override View GetView(int position, View convertView, ViewGroup parent) => Make(resource, position, convertView, parent);
        public override View GetDropDownView(int position, View convertView, ViewGroup parent) => Make(dropDownResource, position, convertView, parent);
        public void SetDropDownViewResource(int resource) { dropDownResource = resource; }

        View Make(int layout, int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(context).Inflate(layout, parent, false);
            if (!(view is TextView tv)) throw new Java.Lang.IllegalStateException("ArrayAdapter requires the resource ID to be a TextView");
            tv.Text = ItemText(position);
            return view;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        readonly IList<T> objects;
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(context, textViewResourceId) { this.objects = objects; }

        internal override int ItemCount => objects.Count;
        internal override string ItemText(int position) => objects[position]?.ToString();
        public new T GetItem(int position) => objects[position];
    }

    /// <summary>Holds the item views an adapter made; the stand-in asks the adapter for every item, at layout.</summary>
    public abstract class AdapterView : ViewGroup
    {
        internal BaseAdapter adapter;
        internal bool dataDirty;
        internal virtual bool NeedsRebuild => dataDirty;
        internal readonly List<View> rows = new List<View>();
        internal readonly List<View> headers = new List<View>();

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        internal void SetAdapter(IAdapter value)
        {
            adapter?.Views.Remove(this);
            adapter = value as BaseAdapter;
            adapter?.Views.Add(this);
            rows.Clear();
            DataChanged();
        }

        internal void DataChanged() { dataDirty = true; Changed(); }

        internal virtual void Rebuild()
        {
            dataDirty = false;
            var old = rows.ToList();
            rows.Clear();
            int n = adapter?.Count ?? 0;
            for (int i = 0; i < n; i++)
            {
                var v = adapter.GetView(i, i < old.Count ? old[i] : null, this);
                if (v.parent != null && v.parent != this) v.parent.RemoveView(v);
                rows.Add(v);
            }
            SetChildren(headers.Concat(rows));
        }

        internal void SetChildren(IEnumerable<View> views)
        {
            var list = views.Distinct().ToList();
            foreach (var c in children) c.parent = null;
            children.Clear();
            foreach (var v in list)
            {
                if (v.parent != null) v.parent.RemoveView(v);
                AddView(v, -1, v.LayoutParameters ?? new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
            }
        }

        internal override ViewGroup.LayoutParams NewParams(int width, int height) => new ViewGroup.LayoutParams(width, height);

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        internal bool PerformItemClick(int position)
        {
            if (ItemClick == null) return false;
            ItemClick(this, new ItemClickEventArgs(position));
            return true;
        }

        internal void RaiseItemSelected(int position) => ItemSelected?.Invoke(this, new ItemSelectedEventArgs(position));

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(int position) { Position = position; }
            public int Position { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }

    public abstract class AbsListView : AdapterView
    {
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// Empty: nothing scrolls, while Android scrolls the item to the given offset.
        /// </summary>
        public void SmoothScrollToPositionFromTop(int position, int offset, int duration) { }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public IListAdapter Adapter { get => adapter; set => SetAdapter(value); }
        public int HeaderViewsCount => headers.Count;
        /// <summary>
        /// Fixed 0: footers cannot be added here.
        /// </summary>
        public int FooterViewsCount => 0;
        public void AddHeaderView(View v) { headers.Add(v); DataChanged(); }
    }

    public class GridView : AbsListView
    {
        int numColumns = 1;
        public GridView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public IListAdapter Adapter { get => adapter; set => SetAdapter(value); }
        public int NumColumns { get => numColumns; set { numColumns = value; Changed(); } }
        /// <summary>
        /// Fixed 0, and SetHorizontalSpacing below is ignored; Android returns and applies the
        /// spacing that was set.
        /// </summary>
        public int VerticalSpacing => 0;
        public void SetHorizontalSpacing(int spacing) { }
    }

    public abstract class AbsSpinner : AdapterView
    {
        protected AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    /// <summary>
    /// Shows the selected item's view; its items are made for the drop-down. Like Android it reports a
    /// selection (the first one too) at layout, once it is shown and the position differs from the last reported.
    /// </summary>
    public class Spinner : AbsSpinner
    {
        int selection = -1, reported = -1, built = -2;
        internal View selected;
        internal override bool NeedsRebuild => dataDirty || selection != built;

        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ISpinnerAdapter Adapter
        {
            get => adapter;
            set
            {
                SetAdapter(value);
                reported = -1;
                selection = (adapter?.Count ?? 0) > 0 ? 0 : -1;
            }
        }

        public void SetSelection(int position) { selection = position; Changed(); }

        /// <summary>
        /// Only opens the drop-down; Android first runs View's click handling and opens the popup
        /// only when no listener handled it.
        /// </summary>
        public override bool PerformClick()
        {
            Device.Current.DropDown = this;
            return true;
        }

        internal override void Rebuild()
        {
            dataDirty = false;
            int n = adapter?.Count ?? 0;
            var old = rows.ToList();
            rows.Clear();
            for (int i = 0; i < n; i++) rows.Add(adapter.GetDropDownView(i, i < old.Count ? old[i] : null, this));
            if (selection < 0 && n > 0) selection = 0;
            built = selection;
            selected = n > 0 ? adapter.GetView(selection, selected, this) : null;
            SetChildren(selected == null ? new View[0] : new[] { selected });
        }

        internal void Choose(int position)
        {
            Device.Current.DropDown = null;
            SetSelection(position);
        }

        internal void ReportSelection()
        {
            if ((adapter?.Count ?? 0) == 0 || selection < 0 || selection == reported) return;
            reported = selection;
            RaiseItemSelected(selection);
        }
    }

    public class Toast : Java.Lang.Object
    {
        string text;
        /// <summary>
        /// Context and duration are dropped; only the text reaches the device, and SetGravity below
        /// is ignored.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };
        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) { }
        public void Show() => Device.Current.ShowToast(text);
    }
}
