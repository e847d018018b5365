/*
 * Login screen that checks the typed email and password, calls Login, and on success sends the
 * user to card validation if the membership has expired, otherwise to the first-launch tour or the
 * home screen. A "forgot password" link opens a dialog that checks the address and connectivity,
 * then asks MemberClient to send a reset email, showing a loading indicator around the request.
 * The back button always returns to WelcomeActivity and closes this screen.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using static ElvaDex.ElvaDexManager;
using static ElvaDex.Droid.ResourceHelper;
using ClubWebApi;

namespace ElvaDex.Droid
{
    /// <summary>
    /// Listing orientation, screen size and keyboard changes as handled configuration changes keeps
    /// the activity from being recreated when they happen, so the looked-up EditText fields stay
    /// valid; the soft keyboard starts hidden.
    /// </summary>
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.KeyboardHidden,
        WindowSoftInputMode = Android.Views.SoftInput.StateAlwaysHidden
        )]
    public class LoginActivity : AppCompatActivity
    {
        EditText evEmail;
        EditText evPassword;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.login);

            evEmail = FindViewById<EditText>(Resource.Id.ev_email);
            evPassword = FindViewById<EditText>(Resource.Id.ev_password);

            FindViewById(Resource.Id.btn_back).Click += (sender, e) =>
            {
                OnBackPressed();
            };

            // The checks run in a fixed order (empty email, email format, empty password), and the
            // first one that fails shows its alert and stops, so the user only ever sees one
            // message per tap.
            FindViewById(Resource.Id.btn_login).Click += async (sender, e) =>
            {
                // The email is trimmed but the password is used exactly as typed, so leading or
                // trailing spaces in a password still count.
                string email = evEmail.Text.Trim();
                string password = evPassword.Text;
                if (string.IsNullOrEmpty(email))
                {
                    DialogsHelper.Alert(Constants.MESSAGE_EMPTY_EMAIL);
                    return;
                }
                if (!EmailHelper.EmailIsValid(email))
                {
                    DialogsHelper.Alert(Constants.MESSAGE_WRONG_EMAIL);
                    return;
                }
                if (string.IsNullOrEmpty(password))
                {
                    DialogsHelper.Alert(Constants.MESSAGE_EMPTY_PASSWORD);
                    return;
                }
                bool success = await Login(email, password);
                // A false result from Login ends the handler with no navigation, leaving the user
                // on this screen.
                if (!success) return;
                // Expired members go to ValidateCardActivity with the expiry flag set, and this
                // activity is not finished in that branch, unlike the GoHome paths.
                if (AppSetting.IsMemberExpired)
                {
                    var it = new Intent(this, typeof(ValidateCardActivity));
                    it.PutExtra(ValidateCardActivity.INTENT_FOR_EXPIRY, true);
                    StartActivity(it);
                    OverridePendingTransition(Resource.Animation.slide_right_in, Resource.Animation.slide_left_out);
                }
                else
                {
                    GoHome();
                }
            };

            FindViewById(Resource.Id.tv_forgot).Click += (sender, e) =>
            {
                // The dialog's email field is built in code and wrapped in a FrameLayout, because
                // the margins (20dp left and right, 8dp top) only take effect through a parent's
                // layout params.
                Android.Widget.EditText input = new Android.Widget.EditText(this);
                input.Hint = "Enter Email Address";
                input.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationEmailAddress;
                input.SetSingleLine();

                FrameLayout container = new FrameLayout(this);
                FrameLayout.LayoutParams parms = new FrameLayout.LayoutParams(LayoutParamsMatch, LayoutParamsWrap);
                parms.LeftMargin = this.DpToPx(20); parms.RightMargin = this.DpToPx(20); parms.TopMargin = this.DpToPx(8);
                input.LayoutParameters = parms;
                container.AddView(input);

                var builder = new Android.App.AlertDialog.Builder(this);

                builder.SetTitle("Forgot Password")
                .SetMessage("To reset your password you must enter your email address:")
                .SetView(container)
                .SetPositiveButton("Ok", async (sender1, e1) =>
                {
                    // Unlike the login email, this address is not trimmed before it is checked.
                    var email = input.Text;
                    if (!EmailHelper.EmailIsValid(email))
                    {
                        DialogsHelper.Alert(Constants.MESSAGE_WRONG_EMAIL);
                        return;
                    }
                    // Connectivity is checked before the loading indicator appears, so the offline
                    // alert never has to hide it.
                    bool online = await IsOnline();
                    if (!online)
                    {
                        DialogsHelper.Alert(Constants.MESSAGE_OFFLINE);
                        return;
                    }

                    DialogsHelper.ShowLoading("");

                    try
                    {
                        
                        var memberClient = ClubWebApi.MemberClient.Instance;
                        var result = await memberClient.ForgotPasswordAsync(email);
                        // The loading indicator is hidden on both the normal and the exception
                        // path before any alert is shown.
                        DialogsHelper.HideLoading();
                        if (result != null && result.SaveSuccess == ClubWebApi.SaveStatusDTOSaveSuccess.Success)
                        {
                            DialogsHelper.Alert("We have emailed you a link to reset your password", "Check your inbox!");
                        }
                        else
                        {
                            // A null result falls back to an empty message under the "Failed"
                            // title.
                            DialogsHelper.Alert(result?.ErrorMessage ?? "", "Failed");
                        }
                    }
                    catch 
                    {
                        DialogsHelper.HideLoading();
                        DialogsHelper.Alert(Constants.MESSAGE_NETWORK_ERROR);
                    }

                })
                .SetNegativeButton("Cancel", (sender2, e2) =>
                {
                    
                });
                builder.Show();
                // The keyboard is requested after Show so the input is already part of a visible
                // window.
                KeyboardHelper.ShowKeyboard(input);
            };
        }

        /// <summary>
        /// Back always goes to WelcomeActivity with the reverse slide animations and finishes this
        /// activity, whatever screen came before it.
        /// </summary>
        public override void OnBackPressed()
        {
            StartActivity(typeof(WelcomeActivity));
            OverridePendingTransition(Resource.Animation.slide_left_in, Resource.Animation.slide_right_out);
            Finish();
        }

        /// <summary>
        /// When PREF_ALREADY_LAUNCHED has never been saved it reads as false, so a first login goes
        /// to TourActivity; both branches finish the login screen so it is not on the back stack.
        /// </summary>
        void GoHome()
        {
            if (!PrefManager.ReadPrefBoolean(Constants.PREF_ALREADY_LAUNCHED))
            {
                StartActivity(typeof(TourActivity));
                OverridePendingTransition(Resource.Animation.slide_right_in, Resource.Animation.slide_left_out);
                Finish();
            }
            else
            {
                StartActivity(typeof(HomeActivity));
                OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
                Finish();
            }
        }
    }
}
