/*
 * Lets the member rate and comment on one offer passed in through the static OfferData, and toggle
 * it as a favourite. A send tap is ignored until the rating bar has changed. After that the
 * handler checks connectivity, builds a rating record from the member and the offer, and posts it
 * while a loading dialog is shown. Success marks the offer as rated, sets an Ok result and closes
 * the screen. Back closes with Canceled, so the caller can tell whether a review was saved.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using ClubWebApi;

namespace ElvaDex.Droid
{
    [Activity(Theme = "@style/AppTheme.Translucent", ConfigurationChanges = Android.Content.PM.ConfigChanges.Locale | Android.Content.PM.ConfigChanges.Orientation, 
              ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden)]
    public class ReviewActivity : AppCompatActivity
    {
        public static CM_OfferDTO OfferData;
        private TextView tvUsername, tvMerchantName, tvAddToFavourites;
        private RatingBar ratingBar;
        private EditText evComment;
        private ImageView ivFavourited;
        
        /// <summary>
        /// Set by the first rating change and never cleared; a comment alone does not enable
        /// sending.
        /// </summary>
        private bool IsValueChanged;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Set our view from the "main" layout resource
            SetContentView(Resource.Layout.page_review);

            tvUsername = FindViewById<TextView>(Resource.Id.tv_username);
            tvMerchantName = FindViewById<TextView>(Resource.Id.tv_merchant_name);
            ratingBar = FindViewById<RatingBar>(Resource.Id.rating_bar);
            evComment = FindViewById<EditText>(Resource.Id.ev_comment);
            ivFavourited = FindViewById<ImageView>(Resource.Id.iv_favourited);
            tvAddToFavourites = FindViewById<TextView>(Resource.Id.tv_add_to_favourites);
            
            ratingBar.RatingBarChange += (sender, e) =>
            {
                IsValueChanged = true;
            };

            //Events         
            FindViewById(Resource.Id.iv_back).Click += delegate
            {
                OnBackPressed();
            };

            FindViewById(Resource.Id.title_favourites).Click += async (sender, e) =>
            {
                // The favourite state on OfferData is re-read after the toggle completes, so the
                // icon and label show whatever ToggleFavourite left there.
                await ElvaDexManager.ToggleFavourite(OfferData);
                RefreshFavourited(withPopTip: true);
            };

            FindViewById(Resource.Id.title_send_review).Click += async (sender, e) =>
            {
                // With no rating change there is no request and no message to the user.
                if (!IsValueChanged)
                    return;
                
                bool isOnline = await ElvaDexManager.IsOnline();
                if (!isOnline)
                {
                    DialogsHelper.Alert(Constants.MESSAGE_OFFLINE, "ElvaDex");
                    return;
                }          

                CM_Offerratings review = new CM_Offerratings();
                var random = new Random();
                // Random.Next(int.MaxValue) gives a value from 0 up to int.MaxValue minus 1,
                // generated on the device.
                review.Id = random.Next(int.MaxValue);
                review.MemberId = AppSetting.Member.MemberId;
                review.MemberName = AppSetting.Member.MemberName;
                review.AddedDate = DateTime.Now;
                review.RatingText = evComment.Text;
                // The rating bar's float is truncated, so 3.5 stars is sent as 3.
                review.Rating = (int)ratingBar.Rating;
                review.MerchantId = OfferData.MerchantId;
                review.OfferId = OfferData.OfferId;
                review.LocationId = OfferData.LocationId;

                DialogsHelper.ShowLoading("Saving...");
                try
                {
                    SaveStatusDTO saveStatus = await OfferClient.Instance.CreateRatingAsync(review);
                    // The dialog is hidden before any alert so the two do not overlap; the catch
                    // block does the same when an exception is thrown.
                    DialogsHelper.HideLoading();
                    // A null status is treated as a network failure and a non-success status shows
                    // the server's own message. Both keep the screen open for another try.
                    if (saveStatus == null)
                    {
                        DialogsHelper.Alert(Constants.MESSAGE_NETWORK_ERROR, "ElvaDex");
                        return;
                    }

                    if (saveStatus.SaveSuccess != SaveStatusDTOSaveSuccess.Success)
                    {
                        DialogsHelper.Alert(saveStatus.ErrorMessage, "ElvaDex");
                        return;
                    }

                    // This changes the same object the launching screen assigned, so that screen
                    // sees the rated flag without reloading.
                    OfferData.AlreadyRated = true;
                    SetResult(Result.Ok);
                    Back();
                }
                catch 
                {
                    DialogsHelper.HideLoading();
                    DialogsHelper.Alert(Constants.MESSAGE_NETWORK_ERROR, "ElvaDex");
                }
            };
            
            this.Initialize();
        }

        private void Initialize()
        {
            tvUsername.Text = string.Format("Hi {0}", AppSetting.Member.Firstname);
            tvMerchantName.Text = string.Format(Constants.REVIEW_TITLE_FORMAT, OfferData.MerchantName);
            evComment.Hint = string.Format(Constants.REVIEW_COMMENT_HINT_FORMAT, OfferData.MerchantName);
            evComment.SetHorizontallyScrolling(false);
            // Together with turning off horizontal scrolling, this lets the comment wrap onto as
            // many lines as it needs.
            evComment.SetMaxLines(Int32.MaxValue);
            this.RefreshFavourited();
        }

        public override void OnBackPressed()
        {
            // The result is Canceled on back and Ok only after a successful send; both paths go
            // through Back for the same exit animation.
            SetResult(Result.Canceled);
            Back();
        }

        private void Back()
        {
            Finish();
            OverridePendingTransition(Resource.Animation.moveinfromleft, Resource.Animation.movetoright);
        }

        private void RefreshFavourited(bool withPopTip = false)
        {
            // A null offer and a null Favourite flag both count as not favourited.
            bool favourited = OfferData == null ? false : OfferData.Favourite == true;
            ivFavourited.SetImageResource(favourited ? Resource.Drawable.icon_favourited_offer : Resource.Drawable.icon_favourite_offer);
            tvAddToFavourites.Text = favourited ? "Remove from Favourites" : "Add to Favourites";
        }
    }
}
