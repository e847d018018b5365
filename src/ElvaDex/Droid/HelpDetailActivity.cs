/*
 * Shows a titled help page whose HTML comes from the app's assets. The caller sets the static
 * TitleString and HtmlFileName before starting the activity. Initialize reads them once from
 * OnCreate, so changing them later does not affect a screen that is already open.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Widget;
using ClubWebApi;
using Android.Webkit;

namespace ElvaDex.Droid
{
    [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.Locale | Android.Content.PM.ConfigChanges.Orientation, 
              ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = Android.Views.SoftInput.StateHidden)]
    public class HelpDetailActivity : AppCompatActivity
    {
        public static string TitleString;
        public static string HtmlFileName;

        private TextView tvTitle;
        private WebView webView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Set our view from the "main" layout resource
            SetContentView(Resource.Layout.page_help_detail);

            tvTitle = this.FindViewById<TextView>(Resource.Id.tv_title);
            webView = this.FindViewById<WebView>(Resource.Id.webview);

            //Events         
            FindViewById(Resource.Id.iv_back).Click += delegate
            {
                this.OnBackPressed();
            };

            this.Initialize();
        }

        private void Initialize()
        {
            tvTitle.Text = TitleString;
            webView.LoadUrl("file:///android_asset/" + HtmlFileName);
        }

        public override void OnBackPressed()
        {
            Finish();
            // Replaces the default exit animation with the top-to-bottom pair.
            OverridePendingTransition(Resource.Animation.moveinfromtop, Resource.Animation.movedowntoend);
        }
    }
}
