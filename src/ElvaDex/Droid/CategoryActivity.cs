/*
 * Hosts a CategoryFragment and turns the categories picked in it into either a result for the
 * caller or a jump to OffersActivity. OnCreate reads two optional boolean extras, binds the views
 * and calls Initialize. Initialize sets up the fragment and routes its item-selected event into
 * OnBackPressed. OnBackPressed reads the fragment's selection. Outside sub-category mode, with a
 * non-null selection, it joins the category ids into a comma-separated string and either starts
 * OffersActivity or returns the ids through SetResult. It then finishes with an animation that
 * depends on the mode.
 */
using System;
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Android.Content;
using ClubWebApi;
using Android.Support.V4.App;

namespace ElvaDex.Droid
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,ConfigurationChanges = Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.ScreenSize,WindowSoftInputMode = SoftInput.StateAlwaysHidden)]
    public class CategoryActivity : AppCompatActivity
    {
        /// <summary>
        /// Intent extra keys that callers use to choose the mode and what happens after a
        /// selection.
        /// </summary>
        public static readonly string INTENT_SUBCATEGORIES = "intent_subcategories";
		public static readonly string INTENT_SHOULD_GOTO_OFFERS = "intent_should_goto_offers";
		/// <summary>
		/// Defaults to true, so a caller that sends no extra gets sub-category mode: the "Your
		/// Interests" title, a back arrow, bottom slide animations and no result on close.
		/// </summary>
		bool IsSubCategories = true;
		/// <summary>
		/// Read only in OnBackPressed; when true, a finished selection opens OffersActivity instead
		/// of returning a result.
		/// </summary>
		bool ShouldGotoOffers = false;
		/// <summary>
		/// Created with the activity; Initialize configures it and OnBackPressed reads its
		/// selection from it.
		/// </summary>
		CategoryFragment fragCategory = new CategoryFragment(false);
        ScrollView scrollView;
        ImageView ivBack;
        View lvNotification;
        TextView tvTitle;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.CategoryActivity);

			// The HasExtra guard keeps the field's default when the caller left the key out.
			if(this.Intent.HasExtra(INTENT_SUBCATEGORIES))
			{
				IsSubCategories = Intent.GetBooleanExtra(INTENT_SUBCATEGORIES, true);
			}

			if(this.Intent.HasExtra(INTENT_SHOULD_GOTO_OFFERS))
			{
				ShouldGotoOffers = Intent.GetBooleanExtra(INTENT_SHOULD_GOTO_OFFERS, false);
			}

            scrollView = FindViewById<ScrollView>(Resource.Id.scrollView);
            ivBack = FindViewById<ImageView>(Resource.Id.ivBack);
            lvNotification = FindViewById(Resource.Id.lvNotification);
            tvTitle = FindViewById<TextView>(Resource.Id.tvTitle);
            
            // The on-screen back button goes through OnBackPressed, so the selection is handled as
            // it is for the hardware back key.
            FindViewById(Resource.Id.btnBack).Click += (sender, e) => {
                OnBackPressed();
            };

            Initialize();
        }

        private void Initialize()
        {
            tvTitle.Text = IsSubCategories ? "Your Interests" : "";
            ivBack.SetImageResource(IsSubCategories ? Resource.Drawable.ic_arrow_left_white : Resource.Drawable.ic_close);
            lvNotification.Visibility = ViewStates.Invisible;

            fragCategory.IsSignup = false;
            fragCategory.IsSubCategories = IsSubCategories;
            // A selection closes the screen through the same path as back; the event argument is
            // ignored and the selection is re-read from the fragment.
            fragCategory.OnItemSelected += (selectedCategories) => {
                OnBackPressed();
            };

            // Replace leaves fmCategory holding only this fragment.
            var ft = SupportFragmentManager.BeginTransaction();
            ft.Replace(Resource.Id.fmCategory, fragCategory);
            ft.Commit();
        }

        public override void OnBackPressed()
        {
			Enums.CategoryType[] selectedCategories = fragCategory.GetSelectedCategories();
			// In sub-category mode, or with a null selection, no result is built and the screen
			// just finishes below.
			if(!IsSubCategories && selectedCategories != null)
			{
				String selectedIds = "";
				// Two categories with enum values 3 and 7 produce "3,7"; a comma is added only
				// once the string is non-empty.
				foreach(Enums.CategoryType id in selectedCategories)
				{
					if(!string.IsNullOrEmpty(selectedIds))
					{
						selectedIds += ",";
					}

					selectedIds += ((int)id).ToString();
				}

				if(ShouldGotoOffers)
				{
					var intent = new Intent(this, typeof(OffersActivity));
					// Only the AllCategories value on its own means a plain text search with no
					// parameter. Any other list, including AllCategories mixed with others,
					// searches by category, with the hint taken from the first selected category.
					if(((int)Enums.CategoryType.AllCategories).ToString().Equals(selectedIds))
					{
						intent.PutExtra(OffersActivity.INTENT_OFFER_SEARCH_TYPE, (int)Enums.OfferSearchType.SearchText);
					}
					else
					{
						intent.PutExtra(OffersActivity.INTENT_OFFER_SEARCH_TYPE, (int)Enums.OfferSearchType.Category);
						intent.PutExtra(OffersActivity.INTENT_SEARCH_PARAM, selectedIds);
						intent.PutExtra(OffersActivity.INTENT_SEARCH_HINT, ElvaDexManager.GetSearchBarHint(selectedCategories[0]));
					}
					
					StartActivity(intent);
					OverridePendingTransition(Resource.Animation.anim_slide_stay, Resource.Animation.anim_slide_out_left);

					// Finishing and returning here skips the shared Finish and the mode-dependent
					// animation at the end of the method.
					Finish();
					return;
				}
				else
				{
					// A result intent with no target, carrying the same extras, keyed by the
					// OffersActivity constants, that the other branch sends to OffersActivity.
					Intent data = new Intent();
					if(((int)Enums.CategoryType.AllCategories).ToString().Equals(selectedIds))
					{
						data.PutExtra(OffersActivity.INTENT_OFFER_SEARCH_TYPE, (int)Enums.OfferSearchType.SearchText);
					}
					else
					{
						data.PutExtra(OffersActivity.INTENT_OFFER_SEARCH_TYPE, (int)Enums.OfferSearchType.Category);
						data.PutExtra(OffersActivity.INTENT_SEARCH_PARAM, selectedIds);
						data.PutExtra(OffersActivity.INTENT_SEARCH_HINT, ElvaDexManager.GetSearchBarHint(selectedCategories[0]));
					}
					
					SetResult(Result.Ok, data);
				}
			}

            Finish();
            // Sub-category mode slides out to the bottom; the other mode slides out to the left.
            OverridePendingTransition(IsSubCategories ? Resource.Animation.anim_slide_in_bottom : Resource.Animation.anim_slide_stay, IsSubCategories ? Resource.Animation.anim_slide_out_bottom : Resource.Animation.anim_slide_out_left);
        }

        public void ScrollToTop()
        {
            scrollView.SmoothScrollTo(0, 0);
        }
    }
}
