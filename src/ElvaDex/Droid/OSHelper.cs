/*
 * Android helpers, mostly extension methods on Activity or Context, that hand work to other apps
 * through intents (email, dialer, URL viewer), check connectivity, copy text to the clipboard, and
 * print either a local file or a web page. The intent helpers return true once StartActivity
 * returns without throwing, and false on empty input or any caught exception. PrintWeb loads the
 * URL into a WebView that is not shown and attaches a PrintWebViewClient. That client starts the
 * print job when the page finishes loading and completes the returned task. PrintFile instead
 * hands FilePrintDocumentAdapter to the print framework, which copies the file's bytes into the
 * print output.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Java.IO;
using Android.Net.Http;
using Android.Print.Pdf;
using Android.Webkit;
using File = Java.IO.File;
using FileInputStream = Java.IO.FileInputStream;
using FileOutputStream = Java.IO.FileOutputStream;
using InputStream = Java.IO.InputStream;
using IOException = Java.IO.IOException;
using OutputStream = Java.IO.OutputStream;
using Uri = Android.Net.Uri;
using Android.Net;
using Android.Print;

namespace ElvaDex.Droid
{
    public static class OSHelper
    {
        /// <summary>
        /// Returns false for a null or empty address without building an intent. A failure in
        /// StartActivity, such as no app handling ActionSend, is swallowed and also gives false.
        /// True only means an app was launched, not that mail was sent.
        /// </summary>
        public static bool SendEmail(this Activity activity, string email, string subject = "", string body = "")
        {
            if (string.IsNullOrEmpty(email))
            {
                return false;
            }
            try
            {
                var intent = new Intent(Intent.ActionSend);
                intent.PutExtra(Intent.ExtraSubject, subject);
                intent.PutExtra(Intent.ExtraText, body);
                // ExtraEmail takes an array of recipients, so the single address is wrapped in
                // one.
                intent.PutExtra(Intent.ExtraEmail, new[] { email });
                intent.SetType("plain/text");
                activity.StartActivity(intent);
                return true;
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// ActionDial opens the dialer with the number filled in and does not place the call
        /// itself. Returns false on an empty number or a caught exception.
        /// </summary>
        public static bool CallPhoneNumber(this Activity activity, string phoneNumber)
        {
            if (string.IsNullOrEmpty(phoneNumber))
            {
                return false;
            }
            try
            {
                // The number is appended as given, so "555 0100" becomes "tel:555 0100".
                var uri = Uri.Parse("tel:" + phoneNumber);
                var intent = new Intent(Intent.ActionDial, uri);
                activity.StartActivity(intent);
                return true;
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Unlike the helpers above, there is no empty-string check here; any exception is shown to
        /// the user as an alert, and the method then returns false.
        /// </summary>
        public static bool OpenUrl(this Activity activity, string url)
        {
            try
            {
                var intent = new Intent(Intent.ActionView, Uri.Parse(url));
                activity.StartActivity(intent);
                return true;
            }
            catch
            {
                DialogsHelper.Alert("Sorry,  we had a problem.  Please try again", "Sorry!");
            }

            return false;
        }

        /// <summary>
        /// Uses the application singleton's context rather than a caller's. Returns false when
        /// there is no active network (ActiveNetworkInfo is null), and true while it is connected
        /// or still connecting.
        /// </summary>
        public static bool IsInternetConnected()
        {
            var context = ElvaDexApplication.Instance.ApplicationContext;
            var connMgr = (ConnectivityManager)context.GetSystemService(Android.Content.Context.ConnectivityService);
            var networkInfo = connMgr.ActiveNetworkInfo;

            return networkInfo != null && networkInfo.IsConnectedOrConnecting;

        }

        public static void CopyTextToClipboard(string text)
        {
            ClipboardManager clipboard = (ClipboardManager)Android.App.Application.Context.GetSystemService(Android.App.Application.ClipboardService);
            ClipData clip = ClipData.NewPlainText(Constants.APP_NAME, text);
            // Replaces whatever the primary clip held before; the clip label is the app name.
            clipboard.PrimaryClip = clip;
        }

        /// <summary>
        /// Alerts and returns false only when the print service is unavailable. Otherwise it
        /// returns true as soon as the job is queued, before the adapter has written any bytes.
        /// </summary>
        public static bool PrintFile(this Android.Content.Context context, string jobName, string filePath)
        {
            var printManager = context.GetSystemService(Context.PrintService) as Android.Print.PrintManager;
            if (printManager == null)
            {
                DialogsHelper.Alert("Unable to print at this time", "ElvaDex");
                return false;
            }

            printManager.Print(jobName, new FilePrintDocumentAdapter(jobName, filePath), null);
            return true;
        }

        /// <summary>
        /// Completes with false at once when there is no print service. Otherwise the result comes
        /// from PrintWebViewClient: true after the page finishes, false on an HTTP auth request or
        /// SSL error, or an exception if starting the print job throws.
        /// </summary>
        public static Task<bool> PrintWeb(this Android.Content.Context context, string jobName, string url)
        {
            var printManager = context.GetSystemService(Context.PrintService) as Android.Print.PrintManager;
            if (printManager == null)
            {
                return Task.FromResult(false);
            }

            var webView = new WebView(context);
            var tcs = new TaskCompletionSource<bool>();
            webView.SetWebViewClient(new PrintWebViewClient(context, tcs));
            webView.LoadUrl(url);
            return tcs.Task;

        }

        /// <summary>
        /// Uses TrySet calls on the shared TaskCompletionSource so that only the first outcome
        /// counts and later callbacks cannot throw.
        /// </summary>
        public class PrintWebViewClient : WebViewClient
        {
            private Context _context;
            private TaskCompletionSource<bool> _tcs;

            public PrintWebViewClient(Context context, TaskCompletionSource<bool> tcs)
            {
                _context = context;
                _tcs = tcs;
            }

            /// <summary>
            /// Returning false keeps redirects and link navigation inside this WebView.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                return false;
            }

            public override void OnPageFinished(WebView view, string url)
            {
                // Printing must come before Dispose and before _context is cleared, because
                // PerformWebPrint needs both the view and the context.
                PerformWebPrint(view);
                view.Dispose();
                view = null;
                _context = null;
                _tcs.TrySetResult(true);
            }

            /// <summary>
            /// The auth handler is left unused, so no credentials are sent and the task reports
            /// false.
            /// </summary>
            public override void OnReceivedHttpAuthRequest(WebView view, HttpAuthHandler handler, string host, string realm)
            {
                _tcs.TrySetResult(false);
            }

            public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
            {
                _tcs.TrySetResult(false);
            }
        
            /// <summary>
            /// The page's current URL becomes the job name. A caught exception completes the task
            /// first, so the later TrySetResult(true) has no effect.
            /// </summary>
            private void PerformWebPrint(WebView webView)
            {
                try
                {
                    var printManager = _context.GetSystemService(Context.PrintService) as Android.Print.PrintManager;
                    if (printManager == null)
                    {
                        // With no print service here, it returns quietly and the task still ends
                        // as true.
                        return;
                    }
                    printManager.Print(webView.Url, webView.CreatePrintDocumentAdapter("Document"), null);

                }
                catch (Exception e)
                {
                    _tcs.TrySetException(e);
                }
            }
        }

        /// <summary>
        /// Copies the file's bytes unchanged, so the file is expected to be in a format the print
        /// framework accepts, such as PDF.
        /// </summary>
        public class FilePrintDocumentAdapter : PrintDocumentAdapter
        {
            string _fileName;
            string _filePath;

            public FilePrintDocumentAdapter(string fileName, string filePath)
            {
                _fileName = fileName;
                _filePath = filePath;
            }

            public override void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes, Android.OS.CancellationSignal cancellationSignal,
              LayoutResultCallback callback, Bundle extras)
            {
                // Cancellation is checked before layout is reported, so a cancelled job never
                // reaches OnWrite.
                if (cancellationSignal.IsCanceled)
                {
                    callback.OnLayoutCancelled();
                    return;
                }

                // No page count is set, so the framework has to determine the pages from the
                // written content.
                var documentInfo = new PrintDocumentInfo
                  .Builder(_fileName)
                  .SetContentType(PrintContentType.Document)
                  .Build();

                // Passing true marks the layout as changed, so the framework calls OnWrite again.
                callback.OnLayoutFinished(documentInfo, true); //Content different from previous layout
            }

            /// <summary>
            /// Ignores the requested page ranges, writes the whole file and reports AllPages.
            /// </summary>
            public override void OnWrite(PageRange[] pages, Android.OS.ParcelFileDescriptor destination, Android.OS.CancellationSignal cancellationSignal,
              WriteResultCallback callback)
            {
                InputStream input = null;
                OutputStream output = null;

                try
                {
                    input = new FileInputStream(_filePath);
                    output = new FileOutputStream(destination.FileDescriptor);

                    byte[] buf = new byte[1024];
                    int bytesRead;

                    // Read returns -1 at the end of the stream. For a 2500-byte file the loop
                    // copies 1024, 1024 and 452 bytes, then stops.
                    while ((bytesRead = input.Read(buf)) > 0)
                    {
                        output.Write(buf, 0, bytesRead);
                    }

                    callback.OnWriteFinished(new PageRange[] { PageRange.AllPages });
                }
                catch (FileNotFoundException ee)
                {
                    System.Console.WriteLine(ee.Message);
                    callback.OnWriteFailed(ee.Message);
                }
                catch (System.Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                    callback.OnWriteFailed(ex.Message);
                }
                finally
                {
                    // Streams are closed whether the copy succeeded or failed. Close errors are
                    // only logged, because the callback has already been told the outcome.
                    try
                    {
                        input?.Close();
                        output?.Close();
                    }
                    catch (IOException ex)
                    {
                        ex.PrintStackTrace();
                    }
                }
            }
        }
    }
}
