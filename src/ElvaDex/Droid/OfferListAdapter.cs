/*
 * Binds a list of offer summaries to Android list rows, showing at most DisplayCount of them. The
 * host fills ItemList through AddItem or InsertItem, and GetView inflates or reuses a row layout,
 * then fills in the banner and logo images, the text and the favourite star for the item at that
 * position. Taps on the favourite and details buttons report the row's position back through the
 * FavouriteChanged and ListItem_Selected callbacks.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using ClubWebApi;

namespace ElvaDex.Droid
{
	public class OfferListAdapter : BaseAdapter<ShortOfferModel>
	{
		public Action<int> ListItem_Selected;
		public Action<ShortOfferModel, int> FavouriteChanged;
		public int DisplayCount;
		Context mContext;

		public List<ShortOfferModel> ItemList = new List<ShortOfferModel>();

		public OfferListAdapter(Context context)
		{
			mContext = context;
		}

		public override int Count
		{
			// Caps the visible rows at DisplayCount, so with 25 items and DisplayCount 10 only ten
			// rows show, and with DisplayCount left at 0 the list shows none.
			get { return ItemList == null ? 0 : Math.Min(DisplayCount, ItemList.Count); }
		}

		public override ShortOfferModel this[int position]
		{
			get { return ItemList[position]; }
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return null;
		}

		public override long GetItemId(int position)
		{
			return position;
		}


		public void AddItem(ShortOfferModel item)
		{
			ItemList.Add(item);
		}

		public void InsertItem(int index, ShortOfferModel item)
		{
			ItemList.Insert(index,item);
		}


		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = convertView;

			if (view == null)
			{
				view = LayoutInflater.FromContext(mContext).Inflate(Resource.Layout.OfferListItem, null);
			}


			view.SetBackgroundColor(Color.White);

			ShortOfferModel item = ItemList[position];

			var btnDetails = view.FindViewById(Resource.Id.btnDetails);
			var imgBanner = view.FindViewById<ImageView>(Resource.Id.imgBanner);
			var imgLogo = view.FindViewById<ImageView>(Resource.Id.imgLogo);
			var lblOfferName = view.FindViewById<TextView>(Resource.Id.lblOfferName);
			var lblMerchant = view.FindViewById<TextView>(Resource.Id.lblMerchant);
			var lblAddress1 = view.FindViewById<TextView>(Resource.Id.lblAddress1);
			var lblAddress2 = view.FindViewById<TextView>(Resource.Id.lblAddress2);
			var lblCategory = view.FindViewById<TextView>(Resource.Id.lblCategory);
			var btnFavourite = view.FindViewById(Resource.Id.btnFavourite);
			var favImage = view.FindViewById<ImageView>(Resource.Id.btnFavouriteImage);

			// Image paths from the item are appended to fixed base addresses from Constants.
			BitmapHelper.SetImageUrl(imgBanner, Constants.BASEURL_BANNER_IMAGE + item.BannerImageUrl);
			BitmapHelper.SetImageUrl(imgLogo, Constants.BASEURL_LOGO_IMAGE + item.IconImageUrl);

			lblOfferName.Text = item.OfferName;
			lblMerchant.Text = item.MerchantName;
			lblAddress1.Text = item.LocationName;
			lblAddress2.Text = item.Address;

			lblCategory.Text = ElvaDexManager.GetTitle(item.Category, true);

			favImage.SetImageResource(item.Favourited == true ? Resource.Drawable.star : Resource.Drawable.black_star);

			// Tag is reset on every bind, so a reused row's handler, attached only once, reads the
			// position the row shows now rather than the one it was first built for.
			btnFavourite.Tag = position;
			if (!btnFavourite.HasOnClickListeners)
			{
				btnFavourite.Click += (sender, e) =>
				{
					var pos = (int)(sender as View).Tag;
					if (FavouriteChanged != null)
						FavouriteChanged(ItemList[pos], pos);
				};
			}


			// Same once-only listener pattern as the favourite button, but the handler passes only
			// the position to ListItem_Selected.
			btnDetails.Tag = position;
			if (!btnDetails.HasOnClickListeners)
			{
				btnDetails.Click += (sender, e) =>
				{
					var pos = (int)(sender as View).Tag;
					if (ListItem_Selected != null)
						ListItem_Selected(pos);
				};
			}
			
			return view;
		}	
	}
}
