// Stand-in of Android for this app: Android.App (activities, the application, dialogs) and Android.Content.PM's package info.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidStandIn;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute { }

    public class ContextThemeWrapper : ContextWrapper { }

    public class Application : ContextWrapper
    {
        public Application(IntPtr handle, JniHandleOwnership transfer) { }

        /// <summary>The application context of the running device.</summary>
        public static Context Context => Device.Current.App;

        public virtual void OnCreate() { }
        public virtual void OnTerminate() { }
    }

    internal enum LifeState { None, Created, Started, Resumed, Stopped, Destroyed }

    public class Activity : ContextThemeWrapper
    {
        internal LifeState State;
        internal bool Finishing;
        internal Activity ResultTo;
        internal int RequestCode = -1;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        internal readonly List<Action> PendingResults = new List<Action>();
        internal FrameLayout Decor;
        FragmentManager platformFragments;

        public Intent Intent { get; set; }
        public Window Window { get; private set; }
        public IWindowManager WindowManager { get; } = new WindowManagerImpl();
        public FragmentManager FragmentManager => platformFragments ?? (platformFragments = new FragmentManager { Owner = this });
        public View CurrentFocus => Window?.CurrentFocus;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnLowMemory() { }
        public virtual void OnBackPressed() => Finish();

        public void SetContentView(int layoutResID)
        {
            Decor.RemoveAllViews();
            LayoutInflater.From(this).Inflate(layoutResID, Decor, true);
        }

        public View FindViewById(int id) => Decor.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)Decor.FindViewById(id);

        public void StartActivityForResult(Intent intent, int requestCode) => Device.Current.StartActivity(this, intent, requestCode);
        public void StartActivityForResult(Type activityType, int requestCode) => StartActivityForResult(new Intent(this, activityType), requestCode);
        /// <summary>
        /// This stub's body is empty, so no animation runs, while Android applies the given enter
        /// and exit animations to the next transition.
        /// </summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim) { }
        public void Finish() => Device.Current.Finish(this);

        /// <summary>Finishes this activity and every one below it in the stack.</summary>
        public void FinishAffinity() => Device.Current.FinishAffinity(this);

        public void SetResult(Result resultCode) { ResultCode = resultCode; ResultData = null; }
        public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }

        /// <summary>Posts to this activity's own device, so a timer left running by an earlier device run goes nowhere.</summary>
        public void RunOnUiThread(Action action)
        {
            var loop = device.Loop;
            if (loop.IsUiThread) action(); else loop.Post(action);
        }

        Device device = Device.Current;

        internal void Attach(Intent intent)
        {
            Intent = intent;
            Decor = new FrameLayout(this) { Id = Android.Resource.Id.Content, LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent) };
            Window = new Window(Decor);
        }

        internal virtual void DispatchFragments(int state) { }

        internal void PerformCreate() { State = LifeState.Created; OnCreate(null); DispatchFragments(1); }

        internal void PerformStart()
        {
            State = LifeState.Started;
            DispatchFragments(2);
            DispatchFragments(3);
        }

        internal void PerformResume()
        {
            foreach (var r in PendingResults.ToList()) r();
            PendingResults.Clear();
            OnResume();
            State = LifeState.Resumed;
            DispatchFragments(4);
            Decor.Changed();
        }

        internal void PerformPause() { DispatchFragments(3); OnPause(); State = LifeState.Started; }
        internal void PerformStop() { DispatchFragments(2); State = LifeState.Stopped; }
        internal void PerformDestroy() { DispatchFragments(0); OnDestroy(); State = LifeState.Destroyed; }
        internal void DeliverResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
        {
            public Display DefaultDisplay { get; } = new Display();
        }
    }

    /// <summary>The platform fragment manager; only DialogFragment.Show uses it.</summary>
    public class FragmentManager : Java.Lang.Object
    {
        internal Activity Owner;
    }

    public class DialogFragment : Java.Lang.Object
    {
        public Activity Activity { get; private set; }
        public Dialog Dialog { get; private set; }
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        /// <summary>
        /// This stub ignores the tag and creates and shows the dialog at once, while Android
        /// commits a fragment transaction and creates the dialog later.
        /// </summary>
        public void Show(FragmentManager manager, string tag)
        {
            Activity = manager.Owner;
            Dialog = OnCreateDialog(null);
            Dialog.Show();
        }
    }

    public class Dialog : Java.Lang.Object
    {
        internal readonly DeviceDialog Model = new DeviceDialog();

        public Dialog(Context context) { Model.Owner = context as Activity; }
        public virtual void Show() => Device.Current.ShowDialog(Model);
    }

    public class AlertDialog : Dialog
    {
        public AlertDialog(Context context) : base(context) { }

        internal void AddButton(string text, EventHandler<DialogClickEventArgs> handler)
            => Model.AddButton(text, () => handler?.Invoke(this, new DialogClickEventArgs()));

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { dialog = new AlertDialog(context); }
            public Builder SetTitle(string title) { dialog.Model.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Model.Message = message; return this; }
            public Builder SetView(View view) { dialog.Model.Content = view; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.AddButton(text, handler); return this; }
            /// <summary>
            /// This stub adds positive and negative buttons alike, in call order, where Android
            /// puts each one in its own fixed slot.
            /// </summary>
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.AddButton(text, handler); return this; }
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }

    /// <summary>The person types the date (yyyy-MM-dd) with `dialog type`, then presses OK.</summary>
    public class DatePickerDialog : AlertDialog
    {
        readonly DatePicker picker;

        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            Model.Title = "Pick a date (yyyy-MM-dd)";
            picker = new DatePicker(context);
            var input = new EditText(context) { Text = new DateTime(year, monthOfYear + 1, dayOfMonth).ToString("yyyy-MM-dd") };
            Model.Content = input;
            Model.AddButton("Cancel", null);
            Model.AddButton("OK", () =>
            {
                // Unlike Android's calendar picker, this stub takes the date as typed text; text
                // that does not parse makes OK call no listener.
                if (!DateTime.TryParse(input.Text, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var d)) return;
                listener?.OnDateSet(picker, d.Year, d.Month - 1, d.Day);
            });
        }

        public interface IOnDateSetListener
        {
            void OnDateSet(DatePicker view, int year, int month, int dayOfMonth);
        }
    }
}

namespace Android.Content.PM
{
    [Flags] public enum PackageInfoFlags { }

    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; internal set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// This stub ignores the package name and flags and always answers with the app's own
        /// version name; Android throws NameNotFoundException for an unknown package.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
            => new PackageInfo { VersionName = Device.Current.Res.VersionName };
    }
}
