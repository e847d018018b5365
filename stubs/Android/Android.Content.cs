// Stand-in of Android for this app: Android.Content (+PM, Res) and Android.Preferences.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using AndroidStandIn;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string ClipboardService = "clipboard";
        public const string PrintService = "print";
        public const string LocationService = "location";
        public const string InputMethodService = "input_method";

        public virtual Res.Resources Resources => Device.Current.Resources;
        public virtual Context ApplicationContext => (Context)Device.Current.App ?? this;
        public virtual Java.Lang.Object GetSystemService(string name) => Device.Current.GetSystemService(name);
        public virtual void StartActivity(Intent intent) => Device.Current.StartActivity(this, intent, -1);
        public virtual void StartActivity(System.Type type) => StartActivity(new Intent(this, type));
        public virtual string PackageName => Device.Current.Res.Package;
        public virtual Android.Content.PM.PackageManager PackageManager => new Android.Content.PM.PackageManager();
    }

    public class ContextWrapper : Context { }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";

        internal readonly Dictionary<string, object> Extras = new Dictionary<string, object>();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, System.Type type) { Component = type; }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; private set; }
        /// <summary>The activity class an explicit intent names; null for an implicit one.</summary>
        public System.Type Component { get; private set; }

        public Intent SetType(string type) { Type = type; return this; }
        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, int value) => Put(name, value);
        public Intent PutExtra(string name, long value) => Put(name, value);
        public Intent PutExtra(string name, bool value) => Put(name, value);
        public Intent PutExtra(string name, string[] value) => Put(name, value);
        Intent Put(string name, object value) { Extras[name] = value; return this; }

        public bool HasExtra(string name) => Extras.ContainsKey(name);
        public string GetStringExtra(string name) => Get<string>(name, null);
        public int GetIntExtra(string name, int defaultValue) => Get(name, defaultValue);
        public long GetLongExtra(string name, long defaultValue) => Get(name, defaultValue);
        public bool GetBooleanExtra(string name, bool defaultValue) => Get(name, defaultValue);

        // Like Android, an extra of another type reads as the default.
        T Get<T>(string name, T def) => Extras.TryGetValue(name, out var v) && v is T t ? t : def;

        public override string ToString()
        {
            // Android formats an intent as "Intent { act=... }"; this stub prints the action or
            // class name, then data, type and extras, separated by spaces.
            var parts = new List<string> { Action ?? Component?.Name };
            if (Data != null) parts.Add(Data.ToString());
            if (Type != null) parts.Add("type=" + Type);
            foreach (var e in Extras)
                parts.Add(e.Key.Replace("android.intent.extra.", "") + "=" + (e.Value is string[] a ? string.Join(",", a) : e.Value));
            return string.Join(" ", parts.Where(p => p != null));
        }
    }

    public class DialogClickEventArgs : EventArgs { }

    public interface ISharedPreferences
    {
        ISharedPreferencesEditor Edit();
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        float GetFloat(string key, float defValue);
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        void Apply();
    }

    /// <summary>One preferences file, kept in memory and written back as Android's XML map on Apply/Commit.</summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly string path;
        readonly Dictionary<string, object> map = new Dictionary<string, object>();
        readonly object gate = new object();

        internal SharedPreferences(string path)
        {
            this.path = path;
            if (!File.Exists(path)) return;
            // Only string, boolean, int, long and float entries are loaded in this stub; Android's
            // string-set entries are skipped.
            foreach (var e in XDocument.Load(path).Root.Elements())
            {
                string key = (string)e.Attribute("name"), val = (string)e.Attribute("value");
                switch (e.Name.LocalName)
                {
                    case "string": map[key] = e.Value; break;
                    case "boolean": map[key] = val == "true"; break;
                    case "int": map[key] = int.Parse(val, CultureInfo.InvariantCulture); break;
                    case "long": map[key] = long.Parse(val, CultureInfo.InvariantCulture); break;
                    case "float": map[key] = float.Parse(val, CultureInfo.InvariantCulture); break;
                }
            }
        }

        T Get<T>(string key, T def)
        {
            lock (gate)
            {
                if (!map.TryGetValue(key, out var v)) return def;
                if (v is T t) return t;
                throw new Java.Lang.ClassCastException(v.GetType().Name + " cannot be cast to " + typeof(T).Name);
            }
        }

        public string GetString(string key, string defValue) => Get(key, defValue);
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public int GetInt(string key, int defValue) => Get(key, defValue);
        public long GetLong(string key, long defValue) => Get(key, defValue);
        public float GetFloat(string key, float defValue) => Get(key, defValue);
        public ISharedPreferencesEditor Edit() => new Editor(this);

        void Write(Dictionary<string, object> changes)
        {
            lock (gate)
            {
                foreach (var c in changes)
                    if (c.Value == null) map.Remove(c.Key); else map[c.Key] = c.Value;
                var root = new XElement("map", map.Select(p => p.Value is string s
                    ? new XElement("string", new XAttribute("name", p.Key), s)
                    : new XElement(p.Value is bool ? "boolean" : p.Value is int ? "int" : p.Value is long ? "long" : "float",
                        new XAttribute("name", p.Key), new XAttribute("value", Convert.ToString(p.Value, CultureInfo.InvariantCulture).ToLowerInvariant()))));
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                new XDocument(root).Save(path);
            }
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            public Editor(SharedPreferences prefs) { this.prefs = prefs; }
            ISharedPreferencesEditor Put(string key, object value) { changes[key] = value; return this; }
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
            /// <summary>
            /// In this stub, Apply writes the file before returning, where Android updates memory
            /// at once and writes to disk in the background.
            /// </summary>
            public void Apply() => prefs.Write(changes);
        }
    }

    public class ClipData : Java.Lang.Object
    {
        public string Text { get; private set; }
        public static ClipData NewPlainText(string label, string text) => new ClipData { Text = text };
    }

    public class ClipboardManager : Java.Lang.Object
    {
        public ClipData PrimaryClip
        {
            get => Device.Current.Clip;
            set => Device.Current.Clip = value;
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Portrait = 1 }

    [Flags]
    public enum ConfigChanges { KeyboardHidden = 0x20, Locale = 0x4, Orientation = 0x80, ScreenSize = 0x400 }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        const int StatusBarHeightId = 0x01050000;
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        public int GetIdentifier(string name, string defType, string defPackage)
            => defPackage == "android" && defType == "dimen" && name == "status_bar_height" ? StatusBarHeightId : Device.Current.Res.Id(defType, name);

        /// <summary>
        /// This stub gives 72 for the status bar height and 0 for any other id, where Android
        /// returns the resource's real size and throws Resources.NotFoundException for an unknown
        /// id.
        /// </summary>
        public int GetDimensionPixelSize(int id) => id == StatusBarHeightId ? 72 : 0;
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static Android.Content.ISharedPreferences GetDefaultSharedPreferences(Android.Content.Context context)
            => Device.Current.Prefs(Device.Current.Res.Package + "_preferences");
    }
}
