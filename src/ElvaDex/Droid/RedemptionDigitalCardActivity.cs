using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using ClubWebApi;
using Android.Views;
using Android.Widget;

namespace ElvaDex.Droid
{
    [Activity(Theme = "@style/AppTheme.Translucent", ConfigurationChanges = Android.Content.PM.ConfigChanges.Locale | Android.Content.PM.ConfigChanges.Orientation, 
              ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden)]
    public class RedemptionDigitalCardActivity : AppCompatActivity
    {
        /// <summary>
        /// Static hand-off of the offer shown on the card.
        /// </summary>
        public static CM_OfferDTO OfferData;

        private View lvCardPane;
        private TextView tvDateTime, tvUsername, tvMerchant, tvCardNumber, tvExpires;
        private System.Timers.Timer timer;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Set our view from the "main" layout resource
            SetContentView(Resource.Layout.page_redemption_digital_card);

            lvCardPane = FindViewById(Resource.Id.lv_card_pane);
            tvDateTime = FindViewById<TextView>(Resource.Id.tv_date);
            tvUsername = FindViewById<TextView>(Resource.Id.tv_username);
            tvMerchant = FindViewById<TextView>(Resource.Id.tv_merchant);
            tvCardNumber = FindViewById<TextView>(Resource.Id.tv_card_number);
            tvExpires = FindViewById<TextView>(Resource.Id.tv_expires);
            
            // Events
            lvCardPane.Click += (sender, e) =>
            {
                this.OnBackPressed();
            };

            //Navigation Bar         
            FindViewById(Resource.Id.iv_back).Click += delegate
            {
                this.OnBackPressed();
            };
            
            this.Initialize();
        }

        private void Initialize()
        {
            tvMerchant.Text = string.Format("{0} - {1}", OfferData.MerchantName, OfferData.City);
            tvUsername.Text = AppSetting.Member.MemberName;
            tvCardNumber.Text = AppSetting.Member.CardNumber;
            // The card shows one day before the stored expiry, so a stored 01/07 displays as
            // 30/06. A null ExpiryDate throws.
            tvExpires.Text = AppSetting.Member.ExpiryDate.Value.AddDays(-1).ToString("dd/MM/yyyy");
            // The ticking clock makes it visible that the card is live rather than a screenshot.
            // The timer fires on a pool thread, so updates are marshalled to the UI thread. The
            // timer is released when the screen is destroyed.
            timer = new System.Timers.Timer(1000);
            timer.Elapsed += (sender, e) =>
            {
                RunOnUiThread(() => 
                {
                    
                    // Set text on label.
                    RefreshCurrentDateTime();
                });
            };
            timer.Start();
            RefreshCurrentDateTime();            
        }

        // Current date and time shown on the card.
        // Keeps updating every second.
        private void RefreshCurrentDateTime()
        {
            tvDateTime.Text = DateTime.Now.ToString("dd/MM/yyyy    HH:mm:ss");
        }
        
        protected override void OnDestroy()
        {
            base.OnDestroy();
            timer.Dispose();
        }

        public override void OnBackPressed()
        {
            Finish();
            OverridePendingTransition(Resource.Animation.moveinfromleft, Resource.Animation.movetoright);
        }
    }
}
