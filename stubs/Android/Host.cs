// Stand-in of Android for this app: the host engine (UI thread, activity stack, device commands, screen) that runs the app.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Threading;
using Android.App;
using Activity = Android.App.Activity;
using Android.Content;
using Android.Locations;
using Android.Views;
using Android.Widget;

namespace AndroidStandIn
{
    /// <summary>A dialog on screen: an AlertDialog, a date picker or an Acr.UserDialogs alert/confirm.</summary>
    public sealed class DeviceDialog
    {
        internal readonly List<(string Text, Action Act)> buttons = new List<(string, Action)>();
        internal View Content;
        internal FrameLayout Decor;
        internal Activity Owner;
        internal Action OnCancel;

        public string Title { get; internal set; }
        public string Message { get; internal set; }
        public IReadOnlyList<string> Buttons => buttons.Select(b => b.Text).ToList();
        internal EditText InputView => Decor == null ? null : ScreenText.All(Decor).OfType<EditText>().FirstOrDefault();
        internal void AddButton(string text, Action act) => buttons.Add((text, act));
    }

    /// <summary>The app's device: start it on a data folder, then drive it with <see cref="Execute"/> and read <see cref="Screen"/>.</summary>
    public sealed class Device : IDisposable
    {
        public const int ScreenWidth = 1080, ScreenHeight = 1920;
        public static Device Current { get; private set; }

        internal readonly UiLoop Loop;
        internal readonly AppResources Res;
        internal readonly Android.Content.Res.Resources Resources = new Android.Content.Res.Resources();
        internal readonly List<Activity> Stack = new List<Activity>();
        internal readonly List<DeviceDialog> Dialogs = new List<DeviceDialog>();
        internal readonly List<Android.Gms.Maps.GoogleMap> Maps = new List<Android.Gms.Maps.GoogleMap>();
        public List<string> PrintFailures { get; } = new List<string>();
        internal Application App;
        internal Acr.UserDialogs.IUserDialogs UserDialogs;
        internal View Focused;
        internal Spinner DropDown;
        internal ClipData Clip;
        internal bool KeyboardShown;
        string loading;
        readonly List<(Intent Intent, Activity Caller, int Code)> launches = new List<(Intent, Activity, int)>();
        readonly List<ILocationListener> locationListeners = new List<ILocationListener>();
        readonly Dictionary<string, SharedPreferences> prefs = new Dictionary<string, SharedPreferences>();
        readonly List<(string Text, DateTime Until, bool Shown)> shownToasts = new List<(string, DateTime, bool)>();
        readonly List<string> crashes = new List<string>();
        int openedShown, printedShown, crashesShown;
        bool reconcilePosted;
        Location fix;
        /// <summary>The last fix the `gps` command gave, kept beside the preferences as a phone keeps its last known location.</summary>
        string FixFile => Path.Combine(DataDir, "last_location.txt");

        public string DataDir { get; }
        public Assembly AppAssembly { get; }
        public bool NetworkOn { get; set; } = true;
        public List<string> Toasts { get; } = new List<string>();
        public List<Intent> OpenedIntents { get; } = new List<Intent>();
        public List<string> PrintedFiles { get; } = new List<string>();
        public string Clipboard => Clip?.Text;
        /// <summary>The loading line's text while Acr's ShowLoading is up, else null.</summary>
        public string Loading { get => loading; internal set { loading = value; Loop.MarkDirty(); } }
        public IReadOnlyList<DeviceDialog> OpenDialogs => Ui(() => Dialogs.ToList());
        public Activity CurrentActivity => Ui(() => Top);
        public IReadOnlyList<Activity> Activities => Ui(() => Stack.ToList());
        internal Activity Top => Stack.LastOrDefault(a => !a.Finishing) ?? Stack.LastOrDefault();

        Device(string dataDir, Assembly app)
        {
            DataDir = dataDir;
            AppAssembly = app;
            Directory.CreateDirectory(Path.Combine(dataDir, "shared_prefs"));
            Directory.CreateDirectory(Path.Combine(dataDir, "printed"));
            if (File.Exists(FixFile)) { var w = File.ReadAllText(FixFile).Split(' '); fix = new Location(LocationManager.GpsProvider) { Latitude = Dbl(w, 0), Longitude = Dbl(w, 1) }; }
            Res = new AppResources(app);
            Loop = new UiLoop(this);
        }

        /// <summary>Starts the app as a fresh process would: statics reset, the [Application] class created, the launcher activity started.</summary>
        public static Device Start(string dataDir)
        {
            Current?.Dispose();
            var d = new Device(Path.GetFullPath(dataDir), FindAppAssembly());
            Current = d;
            d.Loop.Start();
            d.Ui(d.Boot);
            d.WaitIdle();
            return d;
        }

        /// <summary>The assembly beside the running program that holds an activity marked MainLauncher = true.</summary>
        public static Assembly FindAppAssembly()
        {
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies().Where(HasLauncher)) return a;
            foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                var name = Path.GetFileNameWithoutExtension(file);
                if (name.StartsWith("System.") || name.StartsWith("Microsoft.") || name.StartsWith("xunit") || name == "AndroidStandIn") continue;
                try
                {
                    var a = Assembly.Load(AssemblyName.GetAssemblyName(file));
                    if (HasLauncher(a)) return a;
                }
                catch (Exception) { }
            }
            throw new InvalidOperationException("No assembly with an [Activity(MainLauncher = true)] activity next to " + AppContext.BaseDirectory);
        }

        static bool HasLauncher(Assembly a)
        {
            try { return a.GetTypes().Any(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true); }
            catch (Exception) { return false; }
        }

        void Boot()
        {
            ResetStatics(AppAssembly);
            var types = AppAssembly.GetTypes();
            var appType = types.First(t => typeof(Application).IsAssignableFrom(t) && t.GetCustomAttribute<ApplicationAttribute>() != null);
            var xamarinCtor = appType.GetConstructor(new[] { typeof(IntPtr), typeof(Android.Runtime.JniHandleOwnership) });
            App = (Application)xamarinCtor.Invoke(new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer });
            App.OnCreate();
            var main = types.First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            StartActivity(App, new Intent(App, main) { Action = Intent.ActionMain }, -1);
        }

        /// <summary>
        /// Sets every static field of the app to its default and runs its static initialiser again, as a new process
        /// would have them. (ConstructorInfo.Invoke runs a type initialiser only once, so it is called through IL.)
        /// </summary>
        static void ResetStatics(Assembly app)
        {
            foreach (var t in app.GetTypes().Where(t => !t.ContainsGenericParameters))
            {
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly)
                        f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                if (t.TypeInitializer == null) continue;
                var rerun = new DynamicMethod("ReInit", null, null, t.Module, true);
                var il = rerun.GetILGenerator();
                il.Emit(OpCodes.Call, t.TypeInitializer);
                il.Emit(OpCodes.Ret);
                ((Action)rerun.CreateDelegate(typeof(Action)))();
            }
        }

        public void Dispose()
        {
            Loop.Stop();
            if (Current == this) Current = null;
        }

        // ---- running code on the UI thread -------------------------------------------------------

        /// <summary>Runs f on the UI thread and returns its result (tests read view state through this).</summary>
        public T Ui<T>(Func<T> f)
        {
            if (Loop.IsUiThread) return f();
            T result = default;
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Loop.Post(() => { try { result = f(); } catch (Exception e) { error = e; } finally { done.Set(); } });
                if (!done.Wait(30000)) throw new TimeoutException("The UI thread did not answer within 30 s");
            }
            if (error != null) throw new TargetInvocationException(error.Message, error);
            return result;
        }

        public void Ui(Action a) => Ui(() => { a(); return 0; });

        /// <summary>Waits until the app is idle (see UiLoop.IsIdle); returns "" or a text saying what kept it busy.</summary>
        public string WaitIdle(int timeoutMs = 15000)
        {
            var sw = Stopwatch.StartNew();
            while (!Loop.IsIdle())
            {
                if (sw.ElapsedMilliseconds > timeoutMs) return "still busy after " + timeoutMs / 1000 + " s: " + Loop.BusyReason();
                Thread.Sleep(5);
            }
            return "";
        }

        internal void Crash(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            lock (crashes) crashes.Add(e.GetType().FullName + ": " + e.Message + "\n" + e.StackTrace);
            Loop.MarkDirty();
        }

        // ---- the device commands -----------------------------------------------------------------

        /// <summary>Runs one device command, waits until the app is idle, and returns "" or an error text.</summary>
        public string Execute(string commandLine)
        {
            var line = (commandLine ?? "").Trim();
            if (line.Length == 0 || line.StartsWith("#")) return "";
            int before = crashes.Count;
            string err;
            var words = line.Split(new[] { ' ' }, 2);
            if (words[0] == "wait")
            {
                Thread.Sleep(int.TryParse(words.ElementAtOrDefault(1), out var ms) ? ms : 1000);
                err = "";
            }
            else
            {
                try { err = Ui(() => { try { return Command(line); } catch (CommandException e) { return e.Message; } }); }
                catch (TargetInvocationException e) { Crash(e.InnerException); err = ""; }
            }
            var idle = WaitIdle();
            var crash = crashes.Count > before ? "crash: " + crashes[before].Split('\n')[0] : "";
            return string.Join("; ", new[] { err, idle, crash }.Where(s => s.Length > 0));
        }

        string Command(string line)
        {
            var w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string verb = w[0].ToLowerInvariant(), a1 = w.ElementAtOrDefault(1), rest2 = RestAfter(line, 2);
            if (verb != "item" && verb != "screen") DropDown = null;
            switch (verb)
            {
                case "tap": return WithView(a1, w.ElementAtOrDefault(2), Tap);
                case "check": return WithView(a1, null, v => v is CompoundButton ? Tap(v) : a1 + " is not a check box");
                case "type":
                    return WithView(a1, null, v =>
                    {
                        if (!(v is EditText e)) return a1 + " is not a text field";
                        if (!e.Enabled) return a1 + " is disabled";
                        e.RequestFocus();
                        e.Text = rest2;
                        return "";
                    });
                case "enter": return WithView(a1, null, v => { if (!(v is TextView t)) return a1 + " is not a text field"; t.RaiseEditorAction(); return ""; });
                case "item": return WithView(a1, null, v => Item(v, Int(w, 2)));
                case "page": return WithView(a1, null, v => { if (!(v is Android.Support.V4.View.ViewPager p)) return a1 + " is not a pager"; p.Swipe(Int(w, 2)); return ""; });
                case "seek": return WithView(a1, null, v => Seek(v, w.ElementAtOrDefault(2)));
                case "swipe": return WithView(a1, null, v => Swipe(v, w.Length > 2 ? Int(w, 2) : -1));
                case "scroll": return WithView(a1, null, v => Scroll(v, Int(w, 2)));
                case "drag": return WithView(a1, null, v => Drag(v, Int(w, 2), Int(w, 3)));
                case "marker": return Marker(Int(w, 1), w.Length > 3 ? new Android.Gms.Maps.Model.LatLng(Dbl(w, 2), Dbl(w, 3)) : null);
                case "dialog": return DialogCommand(a1, rest2);
                case "back": return Back();
                case "gps": SetGps(Dbl(w, 1), Dbl(w, 2)); return "";
                case "network": NetworkOn = a1 != "off"; return "";
                case "screen": case "quit": return "";
                default: return "unknown command: " + verb;
            }
        }

        static string RestAfter(string line, int words)
        {
            var parts = line.Split(new[] { ' ' }, words + 1, StringSplitOptions.None);
            return parts.Length > words ? parts[words] : "";
        }

        static int Int(string[] w, int i) => int.TryParse(w.ElementAtOrDefault(i), out var n) ? n : throw new CommandException("a number is needed after " + string.Join(" ", w.Take(i)));
        static double Dbl(string[] w, int i) => double.TryParse(w.ElementAtOrDefault(i), NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : throw new CommandException("a number is needed after " + string.Join(" ", w.Take(i)));

        sealed class CommandException : Exception { public CommandException(string message) : base(message) { } }

        /// <summary>Finds the shown view with that id name (the n-th one when several rows carry it) and runs act on it.</summary>
        string WithView(string idName, string nth, Func<View, string> act)
        {
            if (idName == null) return "an id is needed";
            var matches = FindShown(idName);
            if (matches.Count == 0)
                return Dialogs.Count > 0 ? "no " + idName + " in the open dialog (answer it with: dialog BUTTON)" : "no visible view " + idName;
            int n = nth == null ? 0 : int.TryParse(nth, out var k) ? k : -1;
            if (n < 0 || n >= matches.Count) return idName + " " + nth + ": there are " + matches.Count;
            return act(matches[n]);
        }

        internal List<View> FindShown(string idName)
        {
            int id = Res.Id("id", idName);
            if (id == 0) return new List<View>();
            var roots = Dialogs.Count > 0 ? new View[] { Dialogs.Last().Decor } : new View[] { Top?.Decor };
            return roots.Where(r => r != null).SelectMany(ScreenText.All).Where(v => v.Id == id && v.IsShown).ToList();
        }

        /// <summary>A tap goes to the touch listeners, then the first clickable view, from the tapped view up, as Android dispatches it.</summary>
        static string Tap(View view)
        {
            for (View v = view; v != null; v = v.Parent)
            {
                if (!v.Enabled) return Current.Res.Name(view.Id) + " is disabled";
                var touch = v.TouchListener;
                if (touch != null)
                {
                    float x = Math.Max(1, v.Width / 2), y = Math.Max(1, v.Height / 2);
                    bool down = touch.OnTouch(v, new MotionEvent(MotionEventActions.Down, x, y));
                    bool up = touch.OnTouch(v, new MotionEvent(MotionEventActions.Up, x, y));
                    if (down || up) return "";
                }
                // A number shown with android:autoLink="phone" is a link: a tap opens it, as Linkify's span does.
                if (v is TextView link && link.Attrs?["autoLink"] == "phone" && link.Text.Length > 0)
                {
                    // Only the exact value phone is followed here. The web, email, map and all
                    // values, and combinations of flags, which Android's autoLink also takes, do
                    // nothing.
                    Current.StartActivity(link.Context, new Intent(Intent.ActionView, Android.Net.Uri.Parse("tel:" + link.Text)), -1);
                    return "";
                }
                if (v.Clickable || v is CompoundButton || v is Spinner) { v.PerformClick(); return ""; }
                if (v is EditText) { v.RequestFocus(); return ""; }
                if (v is Android.Gms.Maps.MapView map) { map.Map?.TapMap(); return ""; }
                if (v.Parent is AdapterView list && !(list is Spinner) && list.rows.Contains(v))
                {
                    list.PerformItemClick(list.rows.IndexOf(v) + list.headers.Count);
                    return "";
                }
            }
            return "";
        }

        string Item(View v, int n)
        {
            if (v is Spinner s)
            {
                if (n < 0 || n >= (s.adapter?.Count ?? 0)) return "no item " + n;
                s.Choose(n);
                return "";
            }
            if (!(v is AdapterView list)) return "not a list";
            if (n < 0 || n >= list.rows.Count) return "no item " + n;
            list.PerformItemClick(n + list.headers.Count);
            return "";
        }

        static string Seek(View v, string value)
        {
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var x)) return "a number is needed";
            if (v is RatingBar r) { r.SetProgress((int)Math.Round(x * 2), true); return ""; }
            if (v is SeekBar s) { s.SetProgress((int)x, true); return ""; }
            return "not a seek bar";
        }

        static string Swipe(View v, int n)
        {
            switch (v)
            {
                case Android.Support.V4.Widget.SwipeRefreshLayout srl: return srl.Pull() ? "" : "pull to refresh is disabled";
                case Android.Support.V4.View.ViewPager p: p.Swipe(n); return "";
                case AndroidSwipeLayout.SwipeLayout sl: sl.Open(); return "";
                case AdapterView list:
                    if (n < 0 || n >= list.rows.Count) return "no item " + n;
                    var row = ScreenText.All(list.rows[n]).OfType<AndroidSwipeLayout.SwipeLayout>().FirstOrDefault();
                    if (row == null) return "item " + n + " cannot be swiped";
                    row.Open();
                    return row.OpenStatus == AndroidSwipeLayout.SwipeLayout.Status.Open ? "" : "item " + n + " cannot be swiped";
            }
            return "cannot swipe that";
        }

        static string Scroll(View v, int y)
        {
            if (!(v is ScrollView sv)) return "not a scroll view";
            if (!sv.OnTouchEvent(new MotionEvent(MotionEventActions.Move, 1, 1))) return "scrolling is off";
            sv.ScrollTo(sv.ScrollX, y);
            return "";
        }

        static string Drag(View view, int dx, int dy)
        {
            for (View v = view; v != null; v = v.Parent)
            {
                var touch = v.TouchListener;
                if (touch == null) continue;
                touch.OnTouch(v, new MotionEvent(MotionEventActions.Down, 10, 10));
                touch.OnTouch(v, new MotionEvent(MotionEventActions.Move, 10 + dx, 10 + dy));
                touch.OnTouch(v, new MotionEvent(MotionEventActions.Up, 10 + dx, 10 + dy));
                return "";
            }
            return view is ScrollView ? Scroll(view, view.ScrollY - dy) : "nothing there takes a drag";
        }

        string Marker(int n, Android.Gms.Maps.Model.LatLng to)
        {
            var map = ScreenText.All(Top?.Decor).OfType<Android.Gms.Maps.MapView>().FirstOrDefault(m => m.IsShown && m.Map != null)?.Map;
            if (map == null) return "no map on screen";
            if (n < 0 || n >= map.Markers.Count) return "no marker " + n;
            var marker = map.Markers[n];
            if (to == null) { map.TapMarker(marker); return ""; }
            return map.DragMarker(marker, to) ? "" : "marker " + n + " cannot be dragged";
        }

        string DialogCommand(string button, string text)
        {
            var d = Dialogs.LastOrDefault();
            if (d == null) return "no dialog is open";
            if (button == "type")
            {
                var input = d.InputView;
                if (input == null) return "the dialog has no text field";
                input.RequestFocus();
                input.Text = text;
                return "";
            }
            var b = d.buttons.FirstOrDefault(x => string.Equals(x.Text, button, StringComparison.OrdinalIgnoreCase));
            if (b.Text == null) return "no button " + button + "; the dialog has: " + string.Join(", ", d.Buttons);
            // The dialog closes before the button's action runs; Android's AlertDialog runs the
            // click listener first and then dismisses.
            CloseDialog(d);
            b.Act?.Invoke();
            return "";
        }

        string Back()
        {
            if (KeyboardShown) { KeyboardShown = false; return ""; }
            // Back always cancels the top dialog here; Android leaves a dialog made with
            // setCancelable(false) open.
            var d = Dialogs.LastOrDefault();
            if (d != null)
            {
                CloseDialog(d);
                d.OnCancel?.Invoke();
                return "";
            }
            var top = Top;
            if (top == null) return "the app is closed";
            var drawer = ScreenText.All(top.Decor).OfType<Android.Support.V4.Widget.DrawerLayout>().FirstOrDefault(x => x.AnyOpen);
            if (drawer != null) { drawer.CloseDrawers(); return ""; }
            top.OnBackPressed();
            return "";
        }

        /// <summary>The device's position: reported to location listeners and maps showing the device, on the UI thread.</summary>
        public void SetGps(double latitude, double longitude)
        {
            var location = new Location(LocationManager.GpsProvider) { Latitude = latitude, Longitude = longitude };
            File.WriteAllText(FixFile, string.Format(CultureInfo.InvariantCulture, "{0} {1}", latitude, longitude));
            Loop.Post(() =>
            {
                fix = location;
                foreach (var l in locationListeners.ToList()) l.OnLocationChanged(location);
                foreach (var m in Maps.ToList()) m.LocationChanged(location);
            });
        }

        // ---- services for the stand-in's classes -------------------------------------------------

        internal Location LastLocation() => fix == null ? null : new Location(fix.Provider) { Latitude = fix.Latitude, Longitude = fix.Longitude };
        internal void AddLocationListener(ILocationListener listener) => locationListeners.Add(listener);

        internal ISharedPreferences Prefs(string name)
        {
            lock (prefs)
            {
                if (!prefs.TryGetValue(name, out var p)) prefs[name] = p = new SharedPreferences(Path.Combine(DataDir, "shared_prefs", name + ".xml"));
                return p;
            }
        }

        internal Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case Context.ConnectivityService: return new Android.Net.ConnectivityManager();
                case Context.ClipboardService: return new ClipboardManager();
                case Context.PrintService: return new Android.Print.PrintManager();
                case Context.LocationService: return new LocationManager();
                case Context.InputMethodService: return new Android.Views.InputMethods.InputMethodManager();
                default: return null;
            }
        }

        internal string NewPrintPath(string jobName)
        {
            var name = string.Concat((jobName ?? "print").Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));
            var dir = Path.Combine(DataDir, "printed");
            var path = Path.Combine(dir, name + ".pdf");
            for (int i = 2; File.Exists(path); i++) path = Path.Combine(dir, name + "-" + i + ".pdf");
            // A print job only leaves an empty .pdf file here. No pages are rendered and no system
            // print screen appears, unlike Android's PrintManager.
            File.WriteAllBytes(path, new byte[0]);
            return path;
        }

        internal void ShowToast(string text)
        {
            if (!Loop.IsUiThread) { Loop.Post(() => ShowToast(text)); return; }
            Toasts.Add(text);
            // Every toast stays 3.5 s here, Android's long duration, because no length reaches
            // this method; Android shows a short toast for about 2 s.
            shownToasts.Add((text, DateTime.UtcNow.AddSeconds(3.5), false));
            Loop.MarkDirty();
        }

        internal void ShowDialog(DeviceDialog d)
        {
            if (Dialogs.Contains(d)) return;
            if (d.Content != null && d.Decor == null)
            {
                d.Decor = new FrameLayout((Context)d.Owner ?? App);
                new Window(d.Decor);
                d.Content.Parent?.RemoveView(d.Content);
                d.Decor.AddView(d.Content);
            }
            Dialogs.Add(d);
            Loop.MarkDirty();
        }

        internal void CloseDialog(DeviceDialog d)
        {
            if (!Dialogs.Remove(d)) return;
            if (Focused != null && Focused.Root() == d.Decor) { Focused = null; KeyboardShown = false; }
            Loop.MarkDirty();
        }

        // ---- the activity stack ------------------------------------------------------------------

        internal void StartActivity(Context from, Intent intent, int requestCode)
        {
            if (!Loop.IsUiThread) { Loop.Post(() => StartActivity(from, intent, requestCode)); return; }
            // An intent with no component is not matched against other apps here. It is only
            // recorded and covers the app, where Android opens a matching app or throws
            // ActivityNotFoundException.
            if (intent.Component == null)
            {
                OpenedIntents.Add(intent);
                Cover();
                Loop.MarkDirty();
                return;
            }
            if (!typeof(Activity).IsAssignableFrom(intent.Component))
                throw new Java.Lang.IllegalArgumentException(intent.Component.FullName + " is not an activity");
            launches.Add((intent, from as Activity, requestCode));
            PostReconcile();
        }

        /// <summary>
        /// An outside app (or the system's print screen) comes in front of the app and the person comes straight back:
        /// the top activity pauses, stops, restarts and resumes, as on Android.
        /// </summary>
        internal void Cover()
        {
            var top = Top;
            Loop.Post(() =>
            {
                if (top == null || top != Top || top.State != LifeState.Resumed) return;
                top.PerformPause();
                top.PerformStop();
                top.PerformStart();
                top.PerformResume();
            });
        }

        internal void Finish(Activity a)
        {
            if (a.Finishing) return;
            a.Finishing = true;
            PostReconcile();
        }

        internal void FinishAffinity(Activity a)
        {
            int i = Stack.IndexOf(a);
            // Every activity below is finished here regardless of its task affinity, whereas
            // Android's finishAffinity only finishes those below it that share the activity's
            // affinity.
            foreach (var below in Stack.Take(i + 1)) below.Finishing = true;
            a.Finishing = true;
            PostReconcile();
        }

        void PostReconcile()
        {
            if (reconcilePosted) return;
            reconcilePosted = true;
            Loop.Post(Reconcile);
        }

        /// <summary>
        /// Applies the pending starts and finishes in Android's order: the resumed activity pauses, new ones are
        /// created, the top one starts (results first) and resumes, hidden ones stop, finished ones are destroyed.
        /// </summary>
        void Reconcile()
        {
            reconcilePosted = false;
            for (int guard = 0; guard < 20; guard++)
            {
                var fin = Stack.Where(a => a.Finishing).ToList();
                var starting = launches.ToList();
                launches.Clear();
                if (fin.Count == 0 && starting.Count == 0) break;
                var resumed = Stack.FirstOrDefault(a => a.State == LifeState.Resumed);
                foreach (var a in fin)
                {
                    Stack.Remove(a);
                    var to = a.ResultTo;
                    if (to != null && a.RequestCode >= 0 && to.State != LifeState.Destroyed)
                    {
                        int code = a.RequestCode;
                        var result = a.ResultCode;
                        var data = a.ResultData;
                        to.PendingResults.Add(() => to.DeliverResult(code, result, data));
                    }
                }
                if (resumed != null && (fin.Contains(resumed) || starting.Count > 0)) resumed.PerformPause();
                foreach (var (intent, caller, code) in starting)
                {
                    var a = (Activity)Activator.CreateInstance(intent.Component);
                    a.Attach(intent);
                    if (code >= 0) { a.ResultTo = caller; a.RequestCode = code; }
                    Stack.Add(a);
                    a.PerformCreate();
                }
                var top = Stack.LastOrDefault(a => !a.Finishing);
                if (top != null && top.State != LifeState.Resumed)
                {
                    KeyboardShown = false;
                    if (top.State != LifeState.Started) top.PerformStart();
                    top.PerformResume();
                }
                foreach (var a in Stack.Where(a => a != top && (a.State == LifeState.Started || a.State == LifeState.Resumed)).ToList())
                {
                    if (a.State == LifeState.Resumed) a.PerformPause();
                    a.PerformStop();
                }
                foreach (var a in fin)
                {
                    if (a.State == LifeState.Resumed) a.PerformPause();
                    if (a.State == LifeState.Started) a.PerformStop();
                    if (a.State != LifeState.Destroyed) a.PerformDestroy();
                    Dialogs.RemoveAll(d => d.Owner == a);
                    if (Focused?.Context == a) Focused = null;
                }
            }
            Loop.MarkDirty();
        }

        // ---- layout ------------------------------------------------------------------------------

        /// <summary>One layout pass over the shown windows: adapters make their items, sizes are set, spinners report, listeners hear.</summary>
        internal void LayoutPass()
        {
            var roots = new List<View>();
            if (Top?.Decor != null) roots.Add(Top.Decor);
            roots.AddRange(Dialogs.Where(d => d.Decor != null).Select(d => d.Decor));
            Loop.InLayout = true;
            try
            {
                foreach (var r in roots)
                {
                    Rebuild(r);
                    Layout.Measure(r, ScreenWidth, ScreenHeight);
                }
            }
            finally { Loop.InLayout = false; }
            foreach (var s in roots.SelectMany(ScreenText.All).OfType<Spinner>().Where(s => s.IsShown).ToList()) s.ReportSelection();
            foreach (var r in roots) r.observer?.RaiseGlobalLayout();
        }

        static void Rebuild(View v)
        {
            if (v.Visibility == ViewStates.Gone) return;
            if (v is AdapterView a && a.NeedsRebuild) a.Rebuild();
            if (v is ViewGroup g)
                foreach (var c in g.children.ToList())
                    if (!g.ChildHidden(c)) Rebuild(c);
        }

        // ---- the screen --------------------------------------------------------------------------

        /// <summary>The screen as text: the activity, one line per shown view, then dialogs, toasts and opened intents.</summary>
        public string Screen() => Ui(() => ScreenText.Render(this));

        /// <summary>The first view with that id name in the current activity or dialog (shown or not), or null.</summary>
        public View FindView(string idName) => Ui(() =>
        {
            int id = Res.Id("id", idName);
            var roots = Dialogs.Select(d => d.Decor).Reverse().Concat(new[] { Top?.Decor }).Where(r => r != null);
            return id == 0 ? null : roots.SelectMany(ScreenText.All).FirstOrDefault(v => v.Id == id);
        });

        public T FindView<T>(string idName) where T : View => FindView(idName) as T;

        public string TextOf(string idName) => Ui(() => (FindView(idName) as TextView)?.Text);

        internal IEnumerable<string> NewNotices()
        {
            var now = DateTime.UtcNow;
            for (int i = 0; i < shownToasts.Count; i++)
            {
                var t = shownToasts[i];
                if (t.Shown && t.Until < now) continue;
                yield return "[toast] " + t.Text;
                shownToasts[i] = (t.Text, t.Until, true);
            }
            shownToasts.RemoveAll(t => t.Shown && t.Until < now);
            for (; openedShown < OpenedIntents.Count; openedShown++) yield return "[opened] " + OpenedIntents[openedShown];
            for (; printedShown < PrintedFiles.Count; printedShown++) yield return "[printed] " + PrintedFiles[printedShown];
            lock (crashes)
                for (; crashesShown < crashes.Count; crashesShown++) yield return "[crash] " + crashes[crashesShown].Replace("\n", "\n        ");
        }
    }

    /// <summary>
    /// The UI thread: a queue of posted work with its own SynchronizationContext, so an await in a handler comes back here.
    /// Work posted from a System.Timers callback (and what it posts in turn) is "periodic" and never keeps the app busy.
    /// </summary>
    internal sealed class UiLoop : SynchronizationContext
    {
        sealed class Item { public long Due; public Action Act; public bool Periodic; }

        readonly Device device;
        readonly object gate = new object();
        readonly List<Item> items = new List<Item>();
        readonly Stopwatch clock = Stopwatch.StartNew();
        Thread thread;
        long lastActivity;
        int asyncOps, layoutStreak;
        bool stopped, busy, dirty, dirtyWork;
        [ThreadStatic] static bool inPeriodic;
        internal bool InLayout;

        static int httpInFlight;

        static UiLoop() => DiagnosticListener.AllListeners.Subscribe(new HttpWatch());

        public UiLoop(Device device) { this.device = device; }
        public bool IsUiThread => Thread.CurrentThread == thread;
        long Now => clock.ElapsedMilliseconds;

        public void Start()
        {
            thread = new Thread(Run) { IsBackground = true, Name = "UI thread" };
            thread.Start();
        }

        public void Stop() { lock (gate) { stopped = true; Monitor.PulseAll(gate); } }

        public void Post(Action act, long delayMs = 0)
        {
            bool periodic = IsUiThread ? inPeriodic : new StackTrace().GetFrames().Any(f => f.GetMethod()?.DeclaringType == typeof(System.Timers.Timer));
            lock (gate)
            {
                if (stopped) return;
                var item = new Item { Due = Now + Math.Max(0, delayMs), Act = act, Periodic = periodic };
                int i = items.FindIndex(x => x.Due > item.Due);
                items.Insert(i < 0 ? items.Count : i, item);
                Monitor.PulseAll(gate);
            }
        }

        public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));
        public override void Send(SendOrPostCallback d, object state) => device.Ui(() => d(state));
        public override SynchronizationContext CreateCopy() => this;
        public override void OperationStarted() { Interlocked.Increment(ref asyncOps); Touch(); }
        public override void OperationCompleted() { Interlocked.Decrement(ref asyncOps); Touch(); }

        public void MarkDirty()
        {
            if (InLayout) return;
            lock (gate)
            {
                dirty = true;
                if (!(IsUiThread && inPeriodic)) dirtyWork = true;
                Monitor.PulseAll(gate);
            }
        }

        void Touch() => Interlocked.Exchange(ref lastActivity, Now);

        void Run()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                Item item = null;
                bool layout = false, work = false;
                lock (gate)
                {
                    if (stopped) return;
                    if (items.Count > 0 && items[0].Due <= Now)
                    {
                        item = items[0];
                        items.RemoveAt(0);
                        busy = !item.Periodic;
                    }
                    else if (dirty && layoutStreak < 10)
                    {
                        layout = true;
                        work = dirtyWork;
                        dirty = dirtyWork = false;
                        busy = work;
                    }
                    else
                    {
                        dirty = dirtyWork = false;
                        long wait = items.Count > 0 ? items[0].Due - Now : 200;
                        Monitor.Wait(gate, (int)Math.Max(1, Math.Min(wait, 200)));
                        continue;
                    }
                }
                inPeriodic = layout ? !work : item.Periodic;
                try
                {
                    if (layout) { layoutStreak++; device.LayoutPass(); }
                    else { layoutStreak = 0; item.Act(); }
                }
                catch (Exception e) { device.Crash(e); }
                finally
                {
                    if (!inPeriodic) Touch();
                    inPeriodic = false;
                    lock (gate) busy = false;
                }
            }
        }

        /// <summary>
        /// Idle: no work due on the UI queue within 0.5 s, no layout pending, no HTTP request in flight, no async-void
        /// handler outstanding (unless a dialog waits for the person), and a short quiet period for thread-pool hops.
        /// </summary>
        public bool IsIdle()
        {
            lock (gate)
            {
                if (stopped) return true;
                if (busy || dirtyWork || items.Any(i => !i.Periodic && i.Due <= Now + 500)) return false;
            }
            if (Volatile.Read(ref httpInFlight) > 0) return false;
            if (Volatile.Read(ref asyncOps) > 0 && device.Dialogs.Count == 0) return false;
            return Now - Interlocked.Read(ref lastActivity) >= 50;
        }

        public string BusyReason()
        {
            lock (gate)
                return "queue=" + items.Count(i => !i.Periodic) + " http=" + httpInFlight + " async handlers=" + asyncOps + (busy ? " (running)" : "");
        }

        /// <summary>Counts the HttpClient requests in flight through the framework's diagnostic events.</summary>
        sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener") listener.Subscribe(this, (Predicate<string>)(_ => true));
            }

            public void OnNext(KeyValuePair<string, object> e)
            {
                if (e.Key == "System.Net.Http.HttpRequestOut.Start") Interlocked.Increment(ref httpInFlight);
                else if (e.Key == "System.Net.Http.HttpRequestOut.Stop") Interlocked.Decrement(ref httpInFlight);
                else return;
                Device.Current?.Loop.Touch();
            }

            public void OnCompleted() { }
            public void OnError(Exception error) { }
        }
    }
}
