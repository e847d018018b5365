/*
 * Three-step signup wizard that shows one fragment at a time in the content container: validate
 * card, then profile, then category. Setting StepIndex swaps the fragment, updates the "Step n of
 * 3" label and its description, and scrolls back to the top. The card number and expiry reported
 * by the validate-card fragment are kept in public fields on the activity. Back returns to
 * WelcomeActivity.
 */
using System;
using System.Net.Http;
using Android.App;
using Android.Support.V7.App;
using Android.Content.PM;
using static ElvaDex.ElvaDexManager;
using ClubWebApi;
using Newtonsoft.Json;
using Android.Widget;
using Android.Support.V4.App;

namespace ElvaDex.Droid
{
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.KeyboardHidden,
        WindowSoftInputMode = Android.Views.SoftInput.StateAlwaysHidden
        )]
    public class SignupActivity : AppCompatActivity
    {
        /// <summary>
        /// These are filled in by the CardNumberChanged handler that Initialize attaches.
        /// </summary>
        public string CardNumber = "";
        public DateTime? CardExpiry = null;

        ScrollView scrollView;

        TextView tvStep;
        TextView tvStepDescription;

        /// <summary>
        /// Starting at -1 makes the first assignment of 0 count as a change, so the first fragment
        /// is actually shown.
        /// </summary>
        int stepIndex = -1;
        public int StepIndex {
            get { return stepIndex; }
            // Setting the same value does nothing. 0 shows card validation, 1 shows the profile,
            // and any other value shows the category fragment. The description is taken from
            // SIGNUP_STEP_DESCRIPTIONS at stepIndex, so the value must be a valid index into that
            // array. The setter uses the views looked up in OnCreate.
            set
            {
                var oldIndex = stepIndex;
                stepIndex = value;
                if (oldIndex == stepIndex) return;
                BaseFragment fragment = null;
                if (stepIndex == 0) { fragment = fragValidateCard; }
                else if (stepIndex == 1) { fragment = fragProfile; }
                else { fragment = fragCategory; }
                var ft = SupportFragmentManager.BeginTransaction();
                ft.Replace(Resource.Id.content, fragment);
                ft.Commit();
                tvStep.Text = string.Format("Step {0} of 3", stepIndex + 1);
                tvStepDescription.Text = Constants.SIGNUP_STEP_DESCRIPTIONS[stepIndex];
                scrollView.ScrollY = 0;
            }
        }
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.signup);

            scrollView = FindViewById<ScrollView>(Resource.Id.scroll_view);
            tvStep = FindViewById<TextView>(Resource.Id.tv_step);
            tvStepDescription = FindViewById<TextView>(Resource.Id.tv_step_description);

            FindViewById(Resource.Id.btn_back).Click += (sender, e) =>
            {
                OnBackPressed();
            };

            Initialize();
        }

        /// <summary>
        /// The handler is attached before the first step is shown, so a card entered on step one is
        /// always captured.
        /// </summary>
        void Initialize()
        {
            fragValidateCard.CardNumberChanged += (string cardNumber, DateTime cardExpiry) => {
                CardNumber = cardNumber;
                CardExpiry = cardExpiry;
            };
            StepIndex = 0;
        }

        public override void OnBackPressed()
        {
            StartActivity(typeof(WelcomeActivity));
            OverridePendingTransition(Resource.Animation.slide_left_in, Resource.Animation.slide_right_out);
            Finish();
        }

        /// <summary>
        /// The three fragments are created once, when the activity is constructed, and the same
        /// instances are reused each time the user switches steps.
        /// </summary>
        ValidateCardFragment fragValidateCard = new ValidateCardFragment(true);
        ProfileFragment fragProfile = new ProfileFragment(true);
        CategoryFragment fragCategory = new CategoryFragment(true);
    }
}
