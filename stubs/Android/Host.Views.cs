// Stand-in of Android for this app: the host's resource tables, layout inflater, sizes and screen text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidStandIn
{
    /// <summary>The app's Resource class (made by the Resource step) and the Resources/, Assets/ and manifest copied beside the app.</summary>
    internal sealed class AppResources
    {
        readonly Dictionary<int, string> names = new Dictionary<int, string>();
        readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        readonly Dictionary<string, string> values = new Dictionary<string, string>();
        readonly string dir;
        public readonly string Package = "app", VersionName = "1.0";
        public readonly Assembly App;

        public AppResources(Assembly app)
        {
            App = app;
            dir = Path.GetDirectoryName(app.Location);
            var resource = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            foreach (var kind in resource?.GetNestedTypes() ?? new Type[0])
                foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    int id = (int)f.GetValue(null);
                    names[id] = f.Name;
                    ids[kind.Name.ToLowerInvariant() + "/" + f.Name.ToLowerInvariant()] = id;
                }
            var manifest = Path.Combine(dir, "Properties", "AndroidManifest.xml");
            if (File.Exists(manifest))
            {
                var root = XDocument.Load(manifest).Root;
                Package = (string)root.Attribute("package") ?? Package;
                VersionName = (string)root.Attributes().FirstOrDefault(a => a.Name.LocalName == "versionName") ?? VersionName;
            }
            var valuesDir = Path.Combine(dir, "Resources", "values");
            if (Directory.Exists(valuesDir))
                foreach (var file in Directory.GetFiles(valuesDir, "*.xml"))
                    foreach (var e in XDocument.Load(file).Root.Elements())
                        values[e.Name.LocalName + "/" + (string)e.Attribute("name")] = e.Value.Trim();
        }

        public string Name(int id) => names.TryGetValue(id, out var n) ? n : id == 0 ? null : "0x" + id.ToString("x8");

        /// <summary>
        /// Names are matched here whatever their case, while Android's getIdentifier compares them
        /// exactly; an unknown name gives 0 in both.
        /// </summary>
        public int Id(string kind, string name)
        {
            var longNames = new Dictionary<string, string> { { "anim", "animation" } };
            kind = longNames.TryGetValue(kind ?? "", out var l) ? l : kind;
            return name != null && ids.TryGetValue(kind + "/" + name.ToLowerInvariant(), out var id) ? id : 0;
        }

        public string LayoutPath(int id)
        {
            var layoutDir = Path.Combine(dir, "Resources", "layout");
            var name = Name(id);
            return Directory.Exists(layoutDir) ? Directory.GetFiles(layoutDir, "*.xml").FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) : null;
        }

        public string AssetPath(string relative) => Path.Combine(dir, "Assets", relative ?? "");

        /// <summary>
        /// A color that is missing throws a plain Java.Lang.RuntimeException here, where Android
        /// throws Resources.NotFoundException.
        /// </summary>
        public int Color(int id) => ParseColor(Value("color", Name(id))) ?? throw new Java.Lang.RuntimeException("Color resource ID #0x" + id.ToString("x") + " not found");

        string Value(string kind, string name) => name != null && values.TryGetValue(kind + "/" + name, out var s) ? s : null;

        /// <summary>
        /// Only #RRGGBB and #AARRGGBB values parse here. The #RGB and #ARGB forms, and references
        /// to other resources, give null, so Color throws for them; Android accepts all of these.
        /// </summary>
        static int? ParseColor(string s)
        {
            if (s == null || !s.StartsWith("#")) return null;
            var hex = s.Substring(1);
            if (hex.Length == 6) hex = "FF" + hex;
            return unchecked((int)uint.Parse(hex, NumberStyles.HexNumber));
        }
    }

    /// <summary>The attributes of one layout element, as the views' (Context, IAttributeSet) constructors get them.</summary>
    internal sealed class AttrSet : Java.Lang.Object, IAttributeSet
    {
        readonly List<XAttribute> list;
        public AttrSet(XElement e) { list = e.Attributes().Where(a => !a.IsNamespaceDeclaration).ToList(); }

        public string this[string name] => list.FirstOrDefault(a => a.Name.LocalName == name)?.Value;

        public int IdValue(string name)
        {
            var v = this[name];
            return v == null ? 0 : Device.Current.Res.Id("id", v.Substring(v.IndexOf('/') + 1));
        }

        /// <summary>
        /// Only match_parent and wrap_content are read here. A size such as 48dp gives def, while
        /// Android turns it into pixels.
        /// </summary>
        public int Dimension(string name, int def)
        {
            var v = this[name];
            if (v == "match_parent") return ViewGroup.LayoutParams.MatchParent;
            if (v == "wrap_content") return ViewGroup.LayoutParams.WrapContent;
            return def;
        }
    }

    /// <summary>Builds views from the app's layout XML: plain tags from Android.Widget/Views/Webkit, dotted tags by full class name.</summary>
    internal static class Inflater
    {
        static readonly string[] Namespaces = { "Android.Widget.", "Android.Views.", "Android.Webkit." };
        static Dictionary<string, Type> byName;
        static Assembly indexed;

        public static View Inflate(Context context, int layoutId, ViewGroup root, bool attachToRoot)
        {
            var res = Device.Current.Res;
            var path = res.LayoutPath(layoutId) ?? throw new InflateException("No layout file for resource 0x" + layoutId.ToString("x") + " (" + res.Name(layoutId) + ")");
            var view = Create(context, XDocument.Load(path).Root);
            if (root == null) return view;
            var lp = Params(root, view.Attrs);
            if (!attachToRoot) { view.LayoutParameters = lp; return view; }
            root.AddView(view, lp);
            return root;
        }

        static View Create(Context context, XElement e)
        {
            var attrs = new AttrSet(e);
            var type = Resolve(e.Name.LocalName);
            var ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            View view;
            try
            {
                view = (View)ctor.Invoke(new object[] { context, attrs });
            }
            catch (TargetInvocationException ex)
            {
                throw new InflateException("Binary XML file: Error inflating class " + e.Name.LocalName + ": " + ex.InnerException?.Message);
            }
            if (view is ViewGroup g) AddChildren(context, g, e);
            return view;
        }

        static void AddChildren(Context context, ViewGroup parent, XElement e)
        {
            foreach (var c in e.Elements())
            {
                var view = Create(context, c);
                parent.AddView(view, Params(parent, view.Attrs));
            }
        }

        static ViewGroup.LayoutParams Params(ViewGroup parent, AttrSet a)
            => parent.NewParams(a?.Dimension("layout_width", -2) ?? -2, a?.Dimension("layout_height", -2) ?? -2);

        /// <summary>
        /// An include or merge tag finds no view type here and throws InflateException, while
        /// Android's inflater handles both.
        /// </summary>
        static Type Resolve(string tag)
        {
            var standIn = typeof(View).Assembly;
            if (!tag.Contains('.'))
                return Namespaces.Select(ns => standIn.GetType(ns + tag)).FirstOrDefault(t => t != null && typeof(View).IsAssignableFrom(t))
                    ?? throw new InflateException("Binary XML file: Error inflating class " + tag);
            var app = Device.Current.Res.App;
            if (byName == null || indexed != app)
            {
                indexed = app;
                byName = new Dictionary<string, Type>();
                foreach (var asm in new[] { app, standIn })
                {
                    Type[] types;
                    try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
                    foreach (var t in types.Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract))
                        if (!byName.ContainsKey(t.FullName.ToLowerInvariant())) byName[t.FullName.ToLowerInvariant()] = t;
                }
            }
            var key = tag.ToLowerInvariant();
            return byName.TryGetValue(key, out var type) ? type
                : throw new InflateException("Binary XML file: Error inflating class " + tag);
        }
    }

    /// <summary>Plain sizes for views (the stand-in does not draw): fixed sizes are kept, match_parent fills, wrap_content sums children.</summary>
    internal static class Layout
    {
        public static void Measure(View v, int width) => Measure(v, width, 0);

        /// <summary>
        /// Nothing is measured from content as on Android. A text line counts 48 pixels, a map 900,
        /// an image 120 and any other leaf view 3, so heights here are rough.
        /// </summary>
        public static void Measure(View v, int availWidth, int availHeight)
        {
            if (v.Visibility == ViewStates.Gone) { v.Width = v.Height = v.MeasuredHeight = 0; return; }
            var lp = v.LayoutParameters;
            int w = lp != null && lp.Width > 0 ? lp.Width : availWidth;
            int h = lp != null && lp.Height > 0 ? lp.Height : lp != null && lp.Height == ViewGroup.LayoutParams.MatchParent && availHeight > 0 ? availHeight : -1;
            int content = 0;
            if (v is ViewGroup g)
            {
                var shown = g.children.Where(c => !g.ChildHidden(c)).ToList();
                bool stack = v is LinearLayout || v is ListView;
                foreach (var c in shown) Measure(c, w, v is ScrollView ? 0 : Math.Max(0, h));
                if (v is GridView grid)
                {
                    int cols = Math.Max(1, grid.NumColumns);
                    for (int i = 0; i < shown.Count; i += cols) content += shown.Skip(i).Take(cols).Max(c => c.Height);
                }
                else content = shown.Count == 0 ? 0 : stack ? shown.Sum(c => c.Height) : shown.Max(c => c.Height);
            }
            else content = v is TextView t ? 48 * Math.Max(1, t.Text.Split('\n').Length) : v is Android.Gms.Maps.MapView ? 900 : v is ImageView ? 120 : 3;
            if (h < 0) h = content;
            v.Width = w;
            v.Height = v.MeasuredHeight = h;
        }
    }

    /// <summary>The screen as text, one line per shown view: indent, id name (or -), type, what it shows.</summary>
    internal static class ScreenText
    {
        public static string Quote(string s) => "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n") + "\"";

        public static IEnumerable<View> All(View root)
        {
            if (root == null) yield break;
            yield return root;
            if (root is ViewGroup g)
                foreach (var c in g.children.ToList())
                    foreach (var v in All(c)) yield return v;
        }

        public static string Render(Device d)
        {
            var sb = new StringBuilder();
            var top = d.Top;
            sb.Append("== ").Append(top == null ? "(no activity: the app is closed)" : top.GetType().Name).Append(" ==\n");
            if (top != null) Write(sb, d, top.Decor, 0);
            if (d.Loading != null) sb.Append("[loading] ").Append(d.Loading).Append('\n');
            foreach (var dialog in d.Dialogs)
            {
                sb.Append("[dialog]");
                if (!string.IsNullOrEmpty(dialog.Title)) sb.Append(' ').Append(Quote(dialog.Title));
                if (!string.IsNullOrEmpty(dialog.Message)) sb.Append(' ').Append(Quote(dialog.Message));
                sb.Append(" buttons: ").Append(string.Join(" ", dialog.Buttons.Select(b => "[" + b + "]"))).Append('\n');
                if (dialog.Decor != null) Write(sb, d, dialog.Decor, 1);
            }
            if (d.DropDown != null) sb.Append("[dropdown] ").Append(d.Res.Name(d.DropDown.Id)).Append(": pick with item ").Append(d.Res.Name(d.DropDown.Id)).Append(" N\n");
            if (d.KeyboardShown) sb.Append("[keyboard]\n");
            foreach (var n in d.NewNotices()) sb.Append(n).Append('\n');
            return sb.ToString();
        }

        static void Write(StringBuilder sb, Device d, View v, int depth)
        {
            if (v == null || v.Visibility != ViewStates.Visible) return;
            var desc = v.Describe();
            var id = v.Id != 0 && v.Id != Android.Resource.Id.Content ? d.Res.Name(v.Id) : null;
            if (id != null || desc != null)
            {
                sb.Append(new string(' ', depth * 2)).Append(id ?? "-").Append(' ').Append(v.GetType().Name);
                if (!string.IsNullOrEmpty(desc)) sb.Append(' ').Append(desc);
                sb.Append('\n');
                depth++;
            }
            var pad = new string(' ', depth * 2);
            switch (v)
            {
                case Android.Support.V4.View.ViewPager pager:
                    for (int i = 0; i < pager.Pages.Count; i++)
                    {
                        sb.Append(pad).Append("page #").Append(i).Append(i == pager.CurrentItem ? " (current)" : "").Append('\n');
                        Write(sb, d, pager.PageView(i), depth + 1);
                    }
                    return;
                case Spinner spinner:
                    Write(sb, d, spinner.selected, depth);
                    if (d.DropDown == spinner)
                        for (int i = 0; i < spinner.rows.Count; i++)
                            sb.Append(pad).Append('#').Append(i).Append(' ').Append(Quote(All(spinner.rows[i]).OfType<TextView>().FirstOrDefault()?.Text ?? "")).Append('\n');
                    return;
                case AdapterView list:
                    foreach (var h in list.headers) Write(sb, d, h, depth);
                    for (int i = 0; i < list.rows.Count; i++)
                    {
                        sb.Append(pad).Append('#').Append(i).Append('\n');
                        Write(sb, d, list.rows[i], depth + 1);
                    }
                    return;
                case Android.Gms.Maps.MapView map when map.Map != null:
                    for (int i = 0; i < map.Map.Markers.Count; i++)
                    {
                        var m = map.Map.Markers[i];
                        sb.Append(pad).Append("marker #").Append(i).Append(' ').Append(m.Position);
                        if (m.Title != null) sb.Append(' ').Append(Quote(m.Title));
                        if (m.Icon != null) sb.Append(" icon=").Append(m.Icon);
                        sb.Append('\n');
                    }
                    foreach (var c in map.Map.Circles)
                        sb.Append(pad).Append("circle ").Append(c.Center).Append(" radius=").Append(Math.Round(c.Radius)).Append("m\n");
                    break;
                case Android.Webkit.WebView web:
                    foreach (var line in (web.PageText ?? "").Split('\n').Where(l => l.Trim().Length > 0))
                        sb.Append(pad).Append(line.Trim()).Append('\n');
                    break;
            }
            if (v is ViewGroup g)
                foreach (var c in g.children.ToList())
                    if (!g.ChildHidden(c)) Write(sb, d, c, depth);
        }
    }
}
