using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using ClubWebApi;

namespace ElvaDex.Droid
{
    /// <summary>
    /// The launcher. It checks for an app update, signs a member who has not logged out back in
    /// silently and routes as LoginActivity does; everyone else starts at Welcome. It finishes
    /// itself, so Back never returns here.
    /// </summary>
    [Activity(
        MainLauncher = true,
        ScreenOrientation = ScreenOrientation.Portrait,
        ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.KeyboardHidden
        )]
    public class SplashActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Initialize();
        }

        async void Initialize()
        {
            // A returned link means the member should update (always for a mandatory update);
            // the store page is opened and the app carries on.
            string version = PackageManager.GetPackageInfo(PackageName, 0).VersionName;
            string link = await ElvaDexManager.CheckForAppUpdate(AppUpdateType.Android, version);
            if (!string.IsNullOrEmpty(link))
            {
                OSHelper.OpenUrl(this, link);
            }

            // Logout clears PREF_ALREADY_LAUNCHED, so the flag and a saved email mean the member is
            // still logged in. A failed silent login falls to Welcome (Login clears the email unless
            // the device is offline).
            if (PrefManager.ReadPrefBoolean(Constants.PREF_ALREADY_LAUNCHED) && !string.IsNullOrEmpty(AppSetting.Email))
            {
                bool success = await ElvaDexManager.Login(AppSetting.Email, AppSetting.Password, false);
                if (success)
                {
                    if (AppSetting.IsMemberExpired)
                    {
                        var it = new Intent(this, typeof(ValidateCardActivity));
                        it.PutExtra(ValidateCardActivity.INTENT_FOR_EXPIRY, true);
                        StartActivity(it);
                        OverridePendingTransition(Resource.Animation.slide_right_in, Resource.Animation.slide_left_out);
                    }
                    else
                    {
                        StartActivity(typeof(HomeActivity));
                        OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
                    }
                    Finish();
                    return;
                }
            }

            StartActivity(typeof(WelcomeActivity));
            OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
            Finish();
        }
    }
}
