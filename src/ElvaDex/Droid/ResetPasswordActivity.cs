/*
 * Collects a new password from two fields, checks it when the reset button is pressed, and returns
 * it to the caller as a string extra in an Ok result. Back, from the on-screen button or the
 * system key, returns Canceled with no intent. Both exits hide the keyboard, finish, then play the
 * same slide-down exit with no entry animation.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;

namespace ElvaDex.Droid
{
    /// <summary>
    /// Asks for a new password twice and returns it to the account screen, which sends it with
    /// the next save. Back returns nothing.
    /// </summary>
    [Activity(
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
        ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.KeyboardHidden,
        WindowSoftInputMode = Android.Views.SoftInput.StateAlwaysHidden
        )]
    public class ResetPasswordActivity : AppCompatActivity
    {
        /// <summary>
        /// Key of the extra that carries the accepted password; the calling screen reads the Ok
        /// result under this same key.
        /// </summary>
        public static readonly string INTENT_PASSWORD = "intent_password";

        EditText evPassword;
        EditText evConfirmPassword;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_reset_password);

            evPassword = FindViewById<EditText>(Resource.Id.evPassword);
            evConfirmPassword = FindViewById<EditText>(Resource.Id.evConfirmPassword);

            FindViewById(Resource.Id.btnBack).Click += (sender, e) =>
            {
                OnBackPressed();
            };

            FindViewById(Resource.Id.btnReset).Click += (sender, e) =>
            {
                // The same checks as a password typed at sign-up, in the same order.
                string password = evPassword.Text;
                // Each failed check shows one alert and returns, so the screen stays open with
                // both fields as typed and nothing is sent back.
                if (string.IsNullOrEmpty(password))
                {
                    DialogsHelper.Alert(Constants.MESSAGE_EMPTY_PASSWORD, "ElvaDex");
                    return;
                }
                // Seven characters is the minimum: "abcdef" (6) gets the short alert, while
                // "abcdefg" (7) goes on to the match check.
                if (password.Length < 7)
                {
                    DialogsHelper.Alert(Constants.MESSAGE_PASSWORD_SHORT, "ElvaDex");
                    return;
                }
                // The comparison is exact and case-sensitive, so "Secret12" against "secret12"
                // fails.
                if (!evConfirmPassword.Text.Equals(password))
                {
                    DialogsHelper.Alert(Constants.MESSAGE_WRONG_MATCH_PASSWORD, "ElvaDex");
                    return;
                }

                KeyboardHelper.HideKeyboard(this);
                Intent data = new Intent();
                data.PutExtra(INTENT_PASSWORD, password);
                // The result must be set before Finish so that this one is delivered to the
                // caller.
                SetResult(Result.Ok, data);
                Finish();
                OverridePendingTransition(Resource.Animation.none, Resource.Animation.movedowntoend);
            };
        }

        public override void OnBackPressed()
        {
            KeyboardHelper.HideKeyboard(this);
            // No data intent is set here, so the caller gets Canceled and no password.
            SetResult(Result.Canceled);
            Finish();
            OverridePendingTransition(Resource.Animation.none, Resource.Animation.movedowntoend);
        }
    }
}
