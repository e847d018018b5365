// Stand-in of Android for this app: Android.Net, Android.Print, Android.Locations and Android.Webkit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Util;
using AndroidStandIn;

namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object
    {
        public static Uri Parse(string uriString) => new StringUri(uriString ?? throw new ArgumentNullException(nameof(uriString)));

        sealed class StringUri : Uri
        {
            readonly string s;
            public StringUri(string s) { this.s = s; }
            public override string ToString() => s;
        }
    }

    public class NetworkInfo : Java.Lang.Object
    {
        /// <summary>
        /// Always true, whatever the host does; on Android it reflects the real link. A network the
        /// host switches off shows up only as a null ActiveNetworkInfo.
        /// </summary>
        public bool IsConnectedOrConnecting => true;
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>Null while the host has switched the network off, as Android gives with no default network.</summary>
        public NetworkInfo ActiveNetworkInfo => Device.Current.NetworkOn ? new NetworkInfo() : null;
    }
}

namespace Android.Net.Http
{
    public class SslError : Java.Lang.Object { }
}

namespace Android.Print
{
    public class PrintAttributes : Java.Lang.Object { }
    public class PrintJob : Java.Lang.Object { }
    public enum PrintContentType { Document = 0 }

    public class PageRange : Java.Lang.Object
    {
        public static PageRange AllPages { get; } = new PageRange();
    }

    public class PrintDocumentInfo : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            readonly PrintDocumentInfo info;
            /// <summary>
            /// The name and, below, the content type are dropped, so the built info carries
            /// neither, unlike Android.
            /// </summary>
            public Builder(string name) { info = new PrintDocumentInfo(); }
            public Builder SetContentType(PrintContentType type) => this;
            public PrintDocumentInfo Build() => info;
        }
    }

    public abstract class PrintDocumentAdapter : Java.Lang.Object
    {
        public abstract void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes, CancellationSignal cancellationSignal, LayoutResultCallback callback, Bundle extras);
        public abstract void OnWrite(PageRange[] pages, ParcelFileDescriptor destination, CancellationSignal cancellationSignal, WriteResultCallback callback);

        public class LayoutResultCallback : Java.Lang.Object
        {
            internal Action<bool> Done;
            public virtual void OnLayoutFinished(PrintDocumentInfo info, bool changed) => Done(true);
            public virtual void OnLayoutCancelled() => Done(false);
        }

        public class WriteResultCallback : Java.Lang.Object
        {
            internal Action<bool> Done;
            public virtual void OnWriteFinished(PageRange[] pages) => Done(true);
            public virtual void OnWriteFailed(string error) => Done(false);
        }
    }

    /// <summary>Drives the adapter as the print service does: layout, then write into &lt;data&gt;/printed/.</summary>
    public class PrintManager : Java.Lang.Object
    {
        /// <summary>
        /// Unlike Android, no print dialog appears: layout and write run once, in that order, on a
        /// posted loop callback, and the returned PrintJob holds no state of the job.
        /// </summary>
        public PrintJob Print(string printJobName, PrintDocumentAdapter documentAdapter, PrintAttributes attributes)
        {
            var device = Device.Current;
            device.Cover();
            device.Loop.Post(() =>
            {
                bool laidOut = false;
                bool? written = null;
                documentAdapter.OnLayout(null, attributes ?? new PrintAttributes(), new CancellationSignal(),
                    new PrintDocumentAdapter.LayoutResultCallback { Done = ok => laidOut = ok }, new Bundle());
                string path = device.NewPrintPath(printJobName);
                if (laidOut)
                    documentAdapter.OnWrite(new[] { PageRange.AllPages }, new ParcelFileDescriptor(path), new CancellationSignal(),
                        new PrintDocumentAdapter.WriteResultCallback { Done = ok => written = ok });
                if (written == true) device.PrintedFiles.Add(path);
                else System.IO.File.Delete(path);
                // A job whose write never answers stays pending, as on a phone: it neither prints nor fails.
                if (!laidOut || written == false) device.PrintFailures.Add(printJobName);
            });
            return new PrintJob();
        }
    }
}

namespace Android.Locations
{
    public enum Availability { }

    public class Location : Java.Lang.Object
    {
        public Location(string provider) { Provider = provider; }
        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public interface ILocationListener
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Bundle extras);
    }

    /// <summary>Reports the position the host gives with `gps LAT LNG` to its listeners on the UI thread.</summary>
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";

        /// <summary>
        /// Ignores the provider name and returns the host's last position for any provider; Android
        /// keeps one fix per provider.
        /// </summary>
        public Location GetLastKnownLocation(string provider) => Device.Current.LastLocation();
        /// <summary>
        /// Provider, minTime and minDistance are ignored; the listener gets every position the host
        /// gives, unlike Android's per-provider, throttled updates.
        /// </summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
            => Device.Current.AddLocationListener(listener);
    }

    public class Address : Java.Lang.Object
    {
        public double Latitude { get; internal set; }
        public double Longitude { get; internal set; }
        /// <summary>
        /// Fixed true here and on the next line; Android reports whether a latitude or longitude
        /// was actually set.
        /// </summary>
        public bool HasLatitude => true;
        public bool HasLongitude => true;
        public string Locality { get; internal set; }
        public string PostalCode { get; internal set; }
    }

    /// <summary>Resolves names and postcodes against the place list shipped in stubs/Android/places.txt.</summary>
    public class Geocoder : Java.Lang.Object
    {
        static List<Address> places;

        public Geocoder(Context context) { }

        static List<Address> Places()
        {
            if (places != null) return places;
            var file = Path.Combine(Path.GetDirectoryName(typeof(Geocoder).Assembly.Location), "places.txt");
            return places = File.ReadAllLines(file).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")).Select(l => l.Split('|')).Select(p => new Address
            {
                Locality = p[0], PostalCode = p[4],
                Latitude = double.Parse(p[5], System.Globalization.CultureInfo.InvariantCulture),
                Longitude = double.Parse(p[6], System.Globalization.CultureInfo.InvariantCulture),
            }).ToList();
        }

        public IList<Address> GetFromLocationName(string locationName, int maxResults)
        {
            var q = (locationName ?? "").Trim().ToLowerInvariant();
            if (q.Length == 0) return new List<Address>();
            var code = q.Replace(" ", "");
            return Places().Where(p => q.Contains(p.Locality.ToLowerInvariant()) || p.Locality.ToLowerInvariant().StartsWith(q)
                    || p.PostalCode.ToLowerInvariant().Split(' ').Any(pc => code.StartsWith(pc) && (code.Length == pc.Length || !char.IsDigit(code[pc.Length]))))
                .Take(maxResults).ToList();
        }

        public Task<IList<Address>> GetFromLocationNameAsync(string locationName, int maxResults) => Task.Run(() => GetFromLocationName(locationName, maxResults));
    }
}

namespace Android.Webkit
{
    public class HttpAuthHandler : Java.Lang.Object { }
    public class SslErrorHandler : Java.Lang.Object { }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual void OnPageFinished(WebView view, string url) { }
        public virtual void OnReceivedHttpAuthRequest(WebView view, HttpAuthHandler handler, string host, string realm) { }
        public virtual void OnReceivedSslError(WebView view, SslErrorHandler handler, Android.Net.Http.SslError error) { }
    }

    /// <summary>Shows a file:///android_asset/ page as its plain text; other URLs are shown by address only.</summary>
    public class WebView : Android.Views.ViewGroup
    {
        const string AssetPrefix = "file:///android_asset/";
        WebViewClient client;

        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public string Url { get; private set; }
        internal string PageText { get; private set; }

        public void SetWebViewClient(WebViewClient c) { client = c; }

        public void LoadUrl(string url)
        {
            Url = url;
            PageText = null;
            if (url != null && url.StartsWith(AssetPrefix))
            {
                var path = Device.Current.Res.AssetPath(url.Substring(AssetPrefix.Length));
                PageText = File.Exists(path) ? Android.Text.Html.FromHtml(File.ReadAllText(path)).ToString() : "Webpage not available";
            }
            Changed();
            Device.Current.Loop.Post(() => client?.OnPageFinished(this, url));
        }

        internal override string Describe() => Url == null ? null : "url=" + Url;

        public Android.Print.PrintDocumentAdapter CreatePrintDocumentAdapter(string documentName) => new PageAdapter(this, documentName);

        sealed class PageAdapter : Android.Print.PrintDocumentAdapter
        {
            readonly WebView view;
            readonly string name;
            public PageAdapter(WebView view, string name) { this.view = view; this.name = name; }
            public override void OnLayout(Android.Print.PrintAttributes o, Android.Print.PrintAttributes n, CancellationSignal c, LayoutResultCallback callback, Bundle extras)
                => callback.OnLayoutFinished(new Android.Print.PrintDocumentInfo.Builder(name).Build(), true);
            /// <summary>
            /// Writes the page's plain text, or its address, into the file rather than a PDF as
            /// Android's WebView adapter does, and always reports success.
            /// </summary>
            public override void OnWrite(Android.Print.PageRange[] pages, ParcelFileDescriptor destination, CancellationSignal c, WriteResultCallback callback)
            {
                File.WriteAllText(destination.FileDescriptor.FilePath, view.PageText ?? view.Url ?? "");
                callback.OnWriteFinished(pages);
            }
        }
    }
}
