using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;

namespace ElvaDex.Droid
{
    /// <summary>
    /// Tells the member that a text search found nothing. Back returns to the offers screen.
    /// </summary>
    [Activity(
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
        ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.KeyboardHidden,
        WindowSoftInputMode = Android.Views.SoftInput.StateAlwaysHidden
        )]
    public class NoSearchResultActivity : AppCompatActivity
    {
        /// <summary>
        /// Set by the offers screen before it starts this one.
        /// </summary>
        public static string SearchText;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_no_search_result);

            FindViewById<TextView>(Resource.Id.tvTitle).Text = string.Format(Constants.NO_SEARCH_RESULT_TITLE_FORMAT, AppSetting.Member.Firstname, SearchText);

            FindViewById(Resource.Id.btnBack).Click += (sender, e) =>
            {
                OnBackPressed();
            };
        }

        public override void OnBackPressed()
        {
            Finish();
            OverridePendingTransition(Resource.Animation.animation_hold, Resource.Animation.animation_slide_out_down);
        }
    }
}
