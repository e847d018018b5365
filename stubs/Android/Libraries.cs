// Stand-in of the app's Android libraries for this app: Acr.UserDialogs, AndroidSwipeLayout, Creuna.MonoDroid.PageHelper and Square.Picasso.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidStandIn;

namespace Acr.UserDialogs
{
    public enum MaskType { None }

    public interface IUserDialogs
    {
        void ShowLoading(string title = null, MaskType? maskType = null);
        void HideLoading();
        IDisposable Alert(string message, string title = null, string okText = null);
        Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);
        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null);
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get => Device.Current.UserDialogs; set => Device.Current.UserDialogs = value; }
        public static void Init(Android.App.Application app) { Instance = new HostUserDialogs(); }
    }

    /// <summary>Dialogs that wait for the person's answer through the device (`dialog OK`).</summary>
    sealed class HostUserDialogs : IUserDialogs
    {
        public void ShowLoading(string title = null, MaskType? maskType = null) => Device.Current.Loading = title ?? "";
        public void HideLoading() => Device.Current.Loading = null;

        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            var d = Show(message, title, okText ?? "Ok", null, null);
            return new Closer(d);
        }

        /// <summary>
        /// The cancellation token is ignored here and in ConfirmAsync. Acr.UserDialogs dismisses
        /// the dialog when that token is cancelled.
        /// </summary>
        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
        {
            var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Show(message, title, okText ?? "Ok", null, tcs);
            return tcs.Task;
        }

        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null)
        {
            var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Show(message, title, okText ?? "Ok", cancelText ?? "Cancel", tcs);
            return tcs.Task;
        }

        static DeviceDialog Show(string message, string title, string ok, string cancel, TaskCompletionSource<bool> tcs)
        {
            var d = new DeviceDialog { Title = title, Message = message, OnCancel = () => tcs?.TrySetResult(false) };
            if (cancel != null) d.AddButton(cancel, () => tcs.TrySetResult(false));
            d.AddButton(ok, () => tcs?.TrySetResult(true));
            Device.Current.Loop.Post(() => Device.Current.ShowDialog(d));
            return d;
        }

        sealed class Closer : IDisposable
        {
            readonly DeviceDialog d;
            public Closer(DeviceDialog d) { this.d = d; }
            public void Dispose() => Device.Current.Loop.Post(() => Device.Current.CloseDialog(d));
        }
    }
}

namespace AndroidSwipeLayout
{
    /// <summary>The last child is the surface; the ones before it show only while the layout is swiped open.</summary>
    public class SwipeLayout : FrameLayout
    {
        public SwipeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public bool SwipeEnabled { get; set; } = true;
        public Status OpenStatus { get; private set; } = Status.Close;
        /// <summary>
        /// SetShowMode and AddDrag keep nothing in this stub. AndroidSwipeLayout uses them to set
        /// how the hidden view is revealed and which edge it is dragged from. Here, every child
        /// before the last is simply hidden while the layout is closed.
        /// </summary>
        public void SetShowMode(ShowMode mode) { }
        public void AddDrag(DragEdge dragEdge, View child) { }
        public void Close() { OpenStatus = Status.Close; Changed(); }

        public void Open()
        {
            if (!SwipeEnabled) return;
            foreach (var other in Siblings()) other.Close();
            OpenStatus = Status.Open;
            Changed();
        }

        /// <summary>The swipe layouts of the other rows of the same list: opening one closes the others.</summary>
        IEnumerable<SwipeLayout> Siblings()
        {
            for (View v = Parent; v != null; v = v.Parent)
                if (v is AdapterView list) return list.rows.Select(r => r.FindViewById(Id) as SwipeLayout).Where(s => s != null && s != this).ToList();
            return Enumerable.Empty<SwipeLayout>();
        }

        internal override bool ChildHidden(View child) => OpenStatus == Status.Close && children.IndexOf(child) < children.Count - 1;

        public enum ShowMode { LayDown }
        public enum DragEdge { Right }
        public enum Status { Open, Close }
    }
}

namespace AndroidSwipeLayout.Adapters
{
    public abstract class BaseSwipeAdapter : BaseAdapter
    {
        protected BaseSwipeAdapter() { }
        public abstract View GenerateView(int position, ViewGroup parent);
        public abstract int GetSwipeLayoutResourceId(int position);
        public abstract void FillValues(int position, View convertView);

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var v = convertView ?? GenerateView(position, parent);
            FillValues(position, v);
            return v;
        }
    }
}

namespace Creuna.MonoDroid.PageHelper
{
    /// <summary>The dot row under a pager, shown as ●○○.</summary>
    public class PageIndicator : View
    {
        int dotCount, activeDot;
        public PageIndicator(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public int DotCount { get => dotCount; set { dotCount = value; Changed(); } }
        public int ActiveDot { get => activeDot; set { activeDot = value; Changed(); } }
        public int DotSpacing { get; set; }
        public Android.Graphics.Drawables.Drawable DotDrawable { get; set; }
        internal override string Describe() => dotCount == 0 ? null : string.Concat(Enumerable.Range(0, dotCount).Select(i => i == activeDot ? "●" : "○"));
    }
}

namespace Square.Picasso
{
    public class Picasso : Java.Lang.Object
    {
        /// <summary>
        /// This returns a new instance on every call, whereas Picasso.With hands back one shared
        /// instance.
        /// </summary>
        public static Picasso With(Context context) => new Picasso();
        public RequestCreator Load(string path)
        {
            if (path != null && path.Trim().Length == 0) throw new Java.Lang.IllegalArgumentException("Path must not be empty.");
            return new RequestCreator(path);
        }
    }

    /// <summary>Shows the URL in the image view instead of downloading it.</summary>
    public class RequestCreator : Java.Lang.Object
    {
        readonly string path;
        internal RequestCreator(string path) { this.path = path; }
        public void Into(ImageView target) { target.Image = path; target.Invalidate(); }
    }
}
