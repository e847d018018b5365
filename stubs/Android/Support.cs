// Stand-in of the Android Support libraries (v4 and v7) for this app.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using AndroidStandIn;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    internal static class FragmentState
    {
        public const int Initializing = 0, Created = 1, ActivityCreated = 2, Started = 3, Resumed = 4;
    }

    public class FragmentActivity : Android.App.Activity
    {
        FragmentManager fragments;
        readonly Dictionary<int, Fragment> requests = new Dictionary<int, Fragment>();
        int nextRequest;

        public FragmentManager SupportFragmentManager => fragments ?? (fragments = new FragmentManager(this, null));

        internal override void DispatchFragments(int state) => SupportFragmentManager.DispatchState(state);

        /// <summary>Like the support library, a fragment's request is sent with its index in the upper 16 bits.</summary>
        internal void StartActivityFromFragment(Fragment fragment, Intent intent, int requestCode)
        {
            requests[++nextRequest] = fragment;
            // Request codes wider than 16 bits are silently masked here. The support library
            // throws IllegalArgumentException for them instead.
            StartActivityForResult(intent, (nextRequest << 16) + (requestCode & 0xffff));
        }

        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            int index = requestCode >> 16;
            if (index == 0 || !requests.TryGetValue(index, out var fragment)) return;
            requests.Remove(index);
            if (fragment.Activity != null)
                fragment.OnActivityResult(requestCode & 0xffff, (int)resultCode, data);
        }
    }

    public class Fragment : Java.Lang.Object
    {
        internal int State;
        internal int ContainerId;
        internal ViewGroup ContainerView;
        FragmentManager child;

        public Fragment() { }

        public FragmentActivity Activity { get; internal set; }
        public Bundle Arguments { get; set; }
        public Context Context => Activity;
        public Fragment ParentFragment { get; internal set; }
        public View View { get; internal set; }
        public FragmentManager ChildFragmentManager => child ?? (child = new FragmentManager(Activity, this) { State = State });

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnDestroy() { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnLowMemory() { }
        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            if (Activity == null) throw new Java.Lang.IllegalStateException("Fragment " + GetType().Name + " not attached to Activity");
            Activity.StartActivityFromFragment(this, intent, requestCode);
        }

        internal FragmentManager ChildIfAny => child;
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity activity;
        readonly Fragment parent;
        readonly List<Action> pending = new List<Action>();
        bool posted;
        internal int State;
        internal readonly List<Fragment> Added = new List<Fragment>();

        internal FragmentManager(FragmentActivity activity, Fragment parent) { this.activity = activity; this.parent = parent; }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public bool ExecutePendingTransactions()
        {
            posted = false;
            bool any = pending.Count > 0;
            while (pending.Count > 0)
            {
                var op = pending[0];
                pending.RemoveAt(0);
                op();
            }
            return any;
        }

        /// <summary>A commit runs on the next UI turn, or earlier when the host moves state, as on Android.</summary>
        internal void Enqueue(Action ops)
        {
            pending.Add(ops);
            if (posted) return;
            posted = true;
            Device.Current.Loop.Post(() => ExecutePendingTransactions());
        }

        internal void DispatchState(int state)
        {
            if (state > FragmentState.Initializing) ExecutePendingTransactions();
            State = state;
            foreach (var f in Added.ToList()) MoveTo(f, state);
        }

        internal void Add(Fragment f, int containerId, ViewGroup containerView)
        {
            if (Added.Contains(f)) return;
            Added.Add(f);
            f.ContainerId = containerId;
            f.ContainerView = containerView;
            MoveTo(f, State);
        }

        internal void Replace(Fragment f, int containerId)
        {
            foreach (var old in Added.Where(o => o.ContainerId == containerId && o != f).ToList()) Remove(old);
            Add(f, containerId, null);
        }

        internal void Remove(Fragment f)
        {
            if (!Added.Remove(f)) return;
            MoveTo(f, FragmentState.Initializing);
        }

        ViewGroup FindContainer(Fragment f)
        {
            if (f.ContainerView != null || f.ContainerId == 0) return f.ContainerView;
            var v = parent != null ? parent.View?.FindViewById(f.ContainerId) : activity.FindViewById(f.ContainerId);
            return v as ViewGroup ?? throw new Java.Lang.IllegalArgumentException("No view found for id 0x" + f.ContainerId.ToString("x") + " (" + Device.Current.Res.Name(f.ContainerId) + ") for fragment " + f.GetType().Name);
        }

        void MoveTo(Fragment f, int target)
        {
            while (f.State < target)
            {
                switch (f.State)
                {
                    // Only OnCreate, OnCreateView, OnViewCreated, OnResume, OnPause and OnDestroy
                    // are called, always with a null saved state. The support library also runs
                    // the attach, activity-created, start, stop, destroy-view and detach
                    // callbacks.
                    case FragmentState.Initializing:
                        f.Activity = activity;
                        f.ParentFragment = parent;
                        f.OnCreate(null);
                        break;
                    case FragmentState.Created:
                        var container = FindContainer(f);
                        f.View = f.OnCreateView(LayoutInflater.From(activity), container, null);
                        if (f.View != null)
                        {
                            container?.AddView(f.View);
                            f.OnViewCreated(f.View, null);
                        }
                        break;
                    case FragmentState.Started: f.OnResume(); break;
                }
                f.State++;
                f.ChildIfAny?.DispatchState(f.State);
            }
            while (f.State > target)
            {
                f.ChildIfAny?.DispatchState(f.State - 1);
                switch (f.State)
                {
                    case FragmentState.Resumed: f.OnPause(); break;
                    case FragmentState.ActivityCreated:
                        f.View?.Parent?.RemoveView(f.View);
                        f.View = null;
                        break;
                    case FragmentState.Created:
                        f.OnDestroy();
                        f.Activity = null;
                        f.ParentFragment = null;
                        break;
                }
                f.State--;
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action> ops = new List<Action>();
        static int commits;

        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);
        /// <summary>
        /// The tag is dropped in this stub, so the fragment cannot be looked up by it as it can in
        /// the support library.
        /// </summary>
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) { ops.Add(() => manager.Replace(fragment, containerViewId)); return this; }
        /// <summary>
        /// Animations are ignored in this stub.
        /// </summary>
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;

        public int Commit()
        {
            var list = ops.ToList();
            manager.Enqueue(() => { foreach (var op in list) op(); });
            // This returns a running count of commits. The support library returns a back-stack
            // entry id, or a negative number when the transaction was not added to the back stack.
            return ++commits;
        }
    }

    public abstract class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        readonly FragmentManager manager;
        protected FragmentPagerAdapter(FragmentManager fm) { manager = fm; }
        public abstract Fragment GetItem(int position);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            // GetItem is called on every instantiation here. The support library first looks for a
            // fragment already added under the pager's tag and calls GetItem only when none is
            // found.
            var f = GetItem(position);
            if (f != null) manager.Add(f, container.Id, container);
            return f;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object obj)
        {
            // The fragment is removed and destroyed here, whereas the support library only
            // detaches it and keeps it in the manager for later reuse.
            if (obj is Fragment f) manager.Remove(f);
        }

        internal override Android.Views.View PageView(Java.Lang.Object page) => (page as Fragment)?.View;
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.Support.V4.App.FragmentActivity { }
}

namespace Android.Support.V4.View
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        internal readonly List<ViewPager> Pagers = new List<ViewPager>();
        public abstract int Count { get; }
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => null;
        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object obj) { }
        public virtual void NotifyDataSetChanged() { foreach (var p in Pagers.ToList()) p.Populate(); }
        internal virtual Android.Views.View PageView(Java.Lang.Object page) => page as Android.Views.View;
    }

    /// <summary>Makes a page for every position at once; only the current one counts as shown.</summary>
    public class ViewPager : ViewGroup
    {
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;

        PagerAdapter adapter;
        int current, scrollState;
        internal readonly List<Java.Lang.Object> Pages = new List<Java.Lang.Object>();

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter?.Pagers.Remove(this);
                foreach (var p in Pages.ToList()) adapter?.DestroyItem(this, 0, p);
                Pages.Clear();
                adapter = value;
                current = 0;
                adapter?.Pagers.Add(this);
                Populate();
            }
        }

        public int CurrentItem { get => current; set => SetCurrentItem(value, false); }
        public event EventHandler<PageSelectedEventArgs> PageSelected;
        public event EventHandler<PageScrollStateChangedEventArgs> PageScrollStateChanged;

        internal void Populate()
        {
            if (adapter == null) return;
            var old = Pages.ToList();
            Pages.Clear();
            for (int i = 0; i < adapter.Count; i++) Pages.Add(adapter.InstantiateItem(this, i));
            for (int i = 0; i < old.Count; i++)
                if (old[i] != null && !Pages.Contains(old[i])) adapter.DestroyItem(this, i, old[i]);
            current = Math.Max(0, Math.Min(current, adapter.Count - 1));
            Changed();
        }

        internal Android.Views.View PageView(int position) => position >= 0 && position < Pages.Count && Pages[position] != null ? adapter.PageView(Pages[position]) : null;

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (adapter == null || adapter.Count <= 0) return;
            item = Math.Max(0, Math.Min(item, adapter.Count - 1));
            if (item == current) return;
            current = item;
            if (smoothScroll) SetScrollState(ScrollStateSettling);
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
            if (smoothScroll) Device.Current.Loop.Post(() => SetScrollState(ScrollStateIdle), 250);
            Changed();
        }

        /// <summary>The person swipes to a page: dragging, settling, then idle.</summary>
        internal void Swipe(int item)
        {
            SetScrollState(ScrollStateDragging);
            if (adapter != null && adapter.Count > 0) item = Math.Max(0, Math.Min(item, adapter.Count - 1));
            if (adapter != null && item != current)
            {
                current = item;
                SetScrollState(ScrollStateSettling);
                PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
                Changed();
            }
            Device.Current.Loop.Post(() => SetScrollState(ScrollStateIdle), 250);
        }

        void SetScrollState(int state)
        {
            if (state == scrollState) return;
            scrollState = state;
            PageScrollStateChanged?.Invoke(this, new PageScrollStateChangedEventArgs(state));
        }

        internal override bool ChildHidden(Android.Views.View child) => child != PageView(current);

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }

        public class PageScrollStateChangedEventArgs : EventArgs
        {
            public PageScrollStateChangedEventArgs(int state) { State = state; }
            public int State { get; }
        }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => Device.Current.Res.Color(id);
        /// <summary>
        /// The resource id is ignored and a blank drawable comes back, unlike the support library,
        /// which loads the drawable for that id.
        /// </summary>
        public static Android.Graphics.Drawables.Drawable GetDrawable(Context context, int id) => new Android.Graphics.Drawables.Drawable();
    }
}

namespace Android.Support.V4.Widget
{
    using View = Android.Views.View;

    /// <summary>Children after the first (or with a layout_gravity) are drawers, shown only while open.</summary>
    public class DrawerLayout : ViewGroup
    {
        readonly HashSet<View> open = new HashSet<View>();

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<DrawerClosedEventArgs> DrawerClosed;

        internal bool IsDrawer(View child) => child.Attrs?["layout_gravity"] != null || children.IndexOf(child) > 0;
        internal override bool ChildHidden(View child) => IsDrawer(child) && !open.Contains(child);
        internal bool AnyOpen => open.Count > 0;

        public bool IsDrawerOpen(View drawer) => open.Contains(drawer);

        public void OpenDrawer(View drawer)
        {
            if (!open.Add(drawer)) return;
            Changed();
        }

        public void CloseDrawer(View drawer)
        {
            if (!open.Remove(drawer)) return;
            Changed();
            Device.Current.Loop.Post(() => DrawerClosed?.Invoke(this, new DrawerClosedEventArgs()));
        }

        internal void CloseDrawers() { foreach (var d in open.ToList()) CloseDrawer(d); }

        public class DrawerClosedEventArgs : EventArgs { }
    }

    public class SwipeRefreshLayout : ViewGroup
    {
        bool refreshing;
        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler Refresh;
        public bool Refreshing { get => refreshing; set { refreshing = value; Changed(); } }
        /// <summary>
        /// The colours are ignored in this stub.
        /// </summary>
        public void SetColorSchemeResources(params int[] colorResIds) { }

        internal bool Pull()
        {
            if (!Enabled) return false;
            Refreshing = true;
            Refresh?.Invoke(this, EventArgs.Empty);
            return true;
        }

        internal override string Describe() => refreshing ? "refreshing" : base.Describe();
    }
}
