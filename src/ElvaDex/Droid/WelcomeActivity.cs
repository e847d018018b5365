/*
 * Entry screen with two buttons, one opening LoginActivity and one opening SignupActivity, each
 * with a slide-in transition.
 */
using Android.App;
using Android.Support.V7.App;
using Android.Content.PM;

namespace ElvaDex.Droid
{
    [Activity(
        Theme = "@style/AppTheme.Translucent",
        ScreenOrientation = ScreenOrientation.Portrait,
        ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.KeyboardHidden
        )]
    public class WelcomeActivity : AppCompatActivity
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.welcome);

            // Both buttons finish this activity, so it is not left on the back stack. The login
            // and signup screens start it again when the user presses back.
            FindViewById(Resource.Id.btn_login).Click += (sender, e) => {
                StartActivity(typeof(LoginActivity));
                OverridePendingTransition(Resource.Animation.slide_right_in, Resource.Animation.slide_left_out);
                Finish();
            };

            FindViewById(Resource.Id.btn_signup).Click += (sender, e) => {
                StartActivity(typeof(SignupActivity));
                OverridePendingTransition(Resource.Animation.slide_right_in, Resource.Animation.slide_left_out);
                Finish();
            };
        }
    }
}
