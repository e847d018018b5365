/*
 * Displays one offer's summary in a callout panel. InitView looks up the child views once and
 * wires the favourite toggle. Show then fills images and text from a ShortOfferModel and makes the
 * panel visible, and Hide collapses it. InitView must run before Show, because Show writes to
 * those views without checking them. OfferData is shared state that the click handler reads when
 * the click happens.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Views;
using ClubWebApi;

namespace ElvaDex.Droid
{
	public class CalloutView : LinearLayout
	{
		public ShortOfferModel OfferData;

		public CalloutView (Context context)
			: base (context)
		{
		}

		public CalloutView (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
		}

		public CalloutView (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr)
		{
		}

		ImageView ivBkgnd;
		ImageView ivLogo;
		ImageView ivFavourite;
		TextView tvTitle;
		TextView tvMerchantName;
		TextView tvCity;
		TextView tvAddress;
		TextView tvSubCategory;
		View lvFavourite;

		public void InitView ()
		{
			// ivBkgnd marks whether setup has already run, so repeat calls skip the lookups and
			// never attach a second click handler.
			if (ivBkgnd != null)
				return;

			this.ivBkgnd = FindViewById<ImageView> (Resource.Id.ivBkgnd);
			this.ivLogo = FindViewById<ImageView> (Resource.Id.ivLogo);
			this.tvTitle = FindViewById<TextView> (Resource.Id.tvTitle);
			this.tvMerchantName = FindViewById<TextView> (Resource.Id.tvMerchantName);
			this.tvCity = FindViewById<TextView> (Resource.Id.tvCity);
			this.tvAddress = FindViewById<TextView> (Resource.Id.tvAddress);
			this.tvSubCategory = FindViewById<TextView> (Resource.Id.tvSubCategory);
			this.lvFavourite = FindViewById (Resource.Id.lvFavourite);
			this.ivFavourite = FindViewById<ImageView> (Resource.Id.ivFavourite);

			if (lvFavourite != null)
				lvFavourite.Click += async (sender, e) => {
					await ElvaDexManager.ToggleFavourite (OfferData);
					// The icon follows Favourited after the toggle completes; a null or false
					// value shows the nofavourite image.
					ivFavourite.SetImageResource (OfferData.Favourited == true ? Resource.Drawable.btn_favourite : Resource.Drawable.nofavourite);
				};
		}

		public void Show (ShortOfferModel offerData)
		{
			OfferData = offerData;
			// A null offer leaves the previous content and the current visibility unchanged.
			if (OfferData == null)
				return;
 
			BitmapHelper.SetImageUrl (ivBkgnd, Constants.BASEURL_BANNER_IMAGE + OfferData.BannerImageUrl);
			BitmapHelper.SetImageUrl (ivLogo, Constants.BASEURL_LOGO_IMAGE + OfferData.IconImageUrl);

			tvTitle.Text = OfferData.OfferName;
			tvMerchantName.Text = OfferData.MerchantName;
			tvCity.Text = OfferData.LocationName;
			tvAddress.Text = OfferData.Address;
			tvSubCategory.Text = ElvaDexManager.GetTitle (OfferData.Category, true);
			ivFavourite.SetImageResource (OfferData.Favourited == true ? Resource.Drawable.btn_favourite : Resource.Drawable.nofavourite);

			this.Visibility = ViewStates.Visible;
		}

		public void Hide ()
		{
			// Gone removes the panel from layout rather than leaving blank space.
			this.Visibility = ViewStates.Gone;
		}
	}
}
