using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;

namespace ElvaDex.Droid
{
    /// <summary>
    /// Links a new card to the signed-in member. Started with INTENT_FOR_EXPIRY after logging in
    /// with an expired card, it goes on to the app; started for a result from the account screen,
    /// it returns the card number and its expiry (as DateTime ticks).
    /// </summary>
    [Activity(
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
        ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.KeyboardHidden,
        WindowSoftInputMode = Android.Views.SoftInput.StateAlwaysHidden
        )]
    public class ValidateCardActivity : AppCompatActivity
    {
        public static readonly string INTENT_FOR_EXPIRY = "intent_for_expiry";
        public static readonly string INTENT_CARD_NUMBER = "intent_card_number";
        public static readonly string INTENT_CARD_EXPIRY = "intent_card_expiry";

        bool IsForExpiry = false;
        /// <summary>
        /// Outside signup the fragment also saves the card to the member before it reports it.
        /// </summary>
        ValidateCardFragment fragValidateCard = new ValidateCardFragment(false);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.page_hoder);

            IsForExpiry = Intent.GetBooleanExtra(INTENT_FOR_EXPIRY, false);

            Initialize();
        }

        private void Initialize()
        {
            fragValidateCard.InitCardNumber = AppSetting.Member.CardNumber;
            fragValidateCard.CardNumberChanged += (string cardNumber, DateTime cardExpiry) =>
            {
                // The server now holds the new card, so the stored member follows it; an expired
                // member counts as valid again.
                AppSetting.Member.CardNumber = cardNumber;
                AppSetting.Member.ExpiryDate = cardExpiry;

                if (IsForExpiry)
                {
                    GoHome();
                }
                else
                {
                    Intent data = new Intent();
                    data.PutExtra(INTENT_CARD_NUMBER, cardNumber);
                    data.PutExtra(INTENT_CARD_EXPIRY, cardExpiry.Ticks);
                    SetResult(Result.Ok, data);
                    Finish();
                    OverridePendingTransition(Resource.Animation.none, Resource.Animation.movedowntoend);
                }
            };

            var ft = SupportFragmentManager.BeginTransaction();
            ft.Replace(Resource.Id.holder_frame, fragValidateCard);
            ft.Commit();
        }

        /// <summary>
        /// As LoginActivity.GoHome: the tour the first time, else Home. The login screen left
        /// underneath is closed along with this one.
        /// </summary>
        void GoHome()
        {
            if (!PrefManager.ReadPrefBoolean(Constants.PREF_ALREADY_LAUNCHED))
            {
                StartActivity(typeof(TourActivity));
                OverridePendingTransition(Resource.Animation.slide_right_in, Resource.Animation.slide_left_out);
            }
            else
            {
                StartActivity(typeof(HomeActivity));
                OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
            }
            FinishAffinity();
        }

        /// <summary>
        /// Leaves without a result, so the account form keeps its card; after an expired login
        /// this returns to the login screen (started by the launcher, nothing is underneath).
        /// </summary>
        public override void OnBackPressed()
        {
            Finish();
            if (IsForExpiry)
            {
                OverridePendingTransition(Resource.Animation.slide_left_in, Resource.Animation.slide_right_out);
            }
            else
            {
                OverridePendingTransition(Resource.Animation.none, Resource.Animation.movedowntoend);
            }
        }
    }
}
