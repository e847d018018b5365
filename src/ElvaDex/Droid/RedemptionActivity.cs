/*
 * Shows how to redeem one offer, using the static OfferData that the caller sets before launch.
 * The screen shows the merchant logo, name, city, category, discount title, a redemption-type icon
 * and HTML redemption text. The action button copies the offer code to the clipboard, shows a
 * toast, then opens the redemption web address if there is one. The button is hidden when the
 * redemption type has no prompt. Initialize runs once from OnCreate after all views are found, so
 * OfferData must be set by then.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using ClubWebApi;
using Android.Views;
using Android.Widget;
using Creuna.MonoDroid.PageHelper;

namespace ElvaDex.Droid
{
    [Activity(Theme = "@style/AppTheme.Translucent", ConfigurationChanges = Android.Content.PM.ConfigChanges.Locale | Android.Content.PM.ConfigChanges.Orientation, 
              ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden)]
    public class RedemptionActivity : AppCompatActivity
    {
        /// <summary>
        /// Set by the launching screen rather than passed in the intent, and read in place by
        /// Initialize and the click handlers.
        /// </summary>
        public static CM_OfferDTO OfferData;

        private View lvActionButton;
        private TextView tvMerchantName, tvCity, tvSubCategory, tvDiscount, tvRedemption, tvActionButton;
        private ImageView ivLogo, ivRedemption;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Set our view from the "main" layout resource
            SetContentView(Resource.Layout.page_redemption);

            ivLogo = FindViewById<ImageView>(Resource.Id.iv_logo);
            tvMerchantName = FindViewById<TextView>(Resource.Id.tv_merchant_name);
            tvCity = FindViewById<TextView>(Resource.Id.tv_city);
            tvSubCategory = FindViewById<TextView>(Resource.Id.tv_sub_category);
            tvDiscount = FindViewById<TextView>(Resource.Id.tv_discount);
            ivRedemption = FindViewById<ImageView>(Resource.Id.iv_redemption);
            tvRedemption = FindViewById<TextView>(Resource.Id.tv_redemption);
            lvActionButton = FindViewById(Resource.Id.lv_action_button);
            tvActionButton = FindViewById<TextView>(Resource.Id.tv_action_button);

            //Events         
            FindViewById(Resource.Id.iv_back).Click += delegate
            {
                OnBackPressed();
            };
            
            FindViewById(Resource.Id.title_merchant_web_site).Click += delegate
            {
                OpenWebSite();
            };

            FindViewById(Resource.Id.lv_action_button).Click += delegate
            {
                // The copy comes before OpenWebSite so the code is already on the clipboard when
                // the browser opens. If RedemptionString2 is empty, only the copy and the toast
                // happen.
                OSHelper.CopyTextToClipboard(OfferData.Code);
                DialogsHelper.ShowToast("Copied!", true);
                OpenWebSite();
            };

            this.Initialize();
        }

        private void Initialize()
        {
            // The logo address is the base logo URL with the offer's image name appended.
            BitmapHelper.SetImageUrl(ivLogo, Constants.BASEURL_LOGO_IMAGE + OfferData.OfferImage);
            tvMerchantName.Text = OfferData.MerchantName;
            tvCity.Text = OfferData.City;
            tvSubCategory.Text = ElvaDexManager.GetTitle(OfferData.Category, true);
            tvDiscount.Text = OfferData.Title;

            // The redemption type is mapped to its display order, which indexes the white icon
            // table. A 0 entry means no icon, so the image is made invisible but keeps its space.
            int resId = ImageHelper.RedemptionTypeWhiteImageResIds[ElvaDexManager.GetEnumDisplayOrder((Enums.RedemptionType)OfferData.RedeemType)];
            if (resId == 0) ivRedemption.Visibility = ViewStates.Invisible;
            else ivRedemption.SetImageResource(resId);

            ResourceHelper.SetHtml(tvRedemption, ElvaDexManager.RedemptionText(OfferData, true));            

            Enums.RedemptionType redeemType = (Enums.RedemptionType)OfferData.RedeemType;
            string actionPrompt = ElvaDexManager.GetEnumDisplayPrompt(redeemType);
            tvActionButton.Text = actionPrompt;

            // An empty prompt removes the whole action row; Gone means it takes no space.
            if (string.IsNullOrEmpty(actionPrompt))
                lvActionButton.Visibility = ViewStates.Gone;
        }        

        public override void OnBackPressed()
        {
            Finish();
            OverridePendingTransition(Resource.Animation.moveinfromleft, Resource.Animation.movetoright);
        }

        private void OpenWebSite()
        {
            // Does nothing when the offer has no second redemption string.
            if (!string.IsNullOrEmpty(OfferData.RedemptionString2))
                OSHelper.OpenUrl(this, OfferData.RedemptionString2);
        }

        private void OpenRedemptionDigitalCard()
        {
            RedemptionDigitalCardActivity.OfferData = OfferData;
            StartActivity(typeof(RedemptionDigitalCardActivity));
            OverridePendingTransition(Resource.Animation.moveinfromright, Resource.Animation.moveinfromleft);
        }

        private void CallPhoneNumber()
        {
            if (!string.IsNullOrEmpty(OfferData.RedemptionString3))
                OSHelper.CallPhoneNumber(this, OfferData.RedemptionString3);
        }

        private void OpenPrintDialogue()
        {
            OSHelper.PrintFile(this, "Print Job Name", "print_file");
        }
    }
}
