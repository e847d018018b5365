/*
 * Shows one offer in full. OnCreate binds every view and handler, then downloads the offer named
 * by the static ShortOfferData, which the caller sets before starting this activity. Once the
 * offer arrives, Initialize fills the banner carousel, texts, redemption row, social links,
 * locations and map. The location spinner and the map share OfferLocation, SelectedLocationId and
 * the filtered OfferData.Locations, so handlers that read OfferData expect Initialize to have run.
 * Redemption taps authenticate, log history and branch on the redemption type; most branches save
 * a preference that makes OnResume ask for the amount saved. Review results come back through
 * OnActivityResult, which flags OnResume to refresh the reviews and thank the member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;
using ClubWebApi;
using Creuna.MonoDroid.PageHelper;
using Android.Support.V4.View;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.Support.V7.App;
using System.Timers;
using Android.Text;
using Android.Print;
using Android.Support.V4.Content;


namespace ElvaDex.Droid
{
	[Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, WindowSoftInputMode = SoftInput.AdjustPan)]			
	public class OfferDetailActivity : AppCompatActivity, View.IOnTouchListener, IOnMapReadyCallback, ViewTreeObserver.IOnGlobalLayoutListener
	{
		/// <summary>
		/// Request codes that tell OnActivityResult which child screen returned; they only need to
		/// differ from each other.
		/// </summary>
		readonly int REQUEST_REDEMPTION = 100;
		readonly int REQUEST_REVIEW = 101;

		/// <summary>
		/// Set by the opening screen before this activity starts; OnCreate and DownloadOfferDetails
		/// read its OfferId and LocationId values without a null check.
		/// </summary>
		public static ShortOfferModel ShortOfferData;
		/// <summary>
		/// Full offer from the server, null until DownloadOfferDetails succeeds; Initialize later
		/// replaces its Locations with a filtered, sorted copy.
		/// </summary>
		CM_OfferDTO OfferData;
		
		View lvContentPane;
		CustomScrollView scrollView;
		TextView tvAddToFavourites, tvHowToUse;
		ImageView ivFavourited, ivUseButtonIcon;

		View rvSearchBar;
		EditText evSearch;
		View lvSearchBarCancel;
		TextView tvSearchBarCancel;

		View rvBkgnds;
		ImageView ivTransparentForViewPager;
		PageIndicator pageIndicator;
		ViewPager vpBkgnds;
		ViewPagerAdapter<BkgndImageFragment> adtBkgnds;
		/// <summary>
		/// Raises Elapsed on a background thread every AUTO_SLIDE_INTERVAL, so the handler set in
		/// OnCreate marshals AutoSlide onto the UI thread.
		/// </summary>
		System.Timers.Timer AutoSlideTimer = new System.Timers.Timer(Constants.AUTO_SLIDE_INTERVAL);

		TextView tvOfferTitle, tvMerchantName, tvDetails, tvSubCategory, tvRedemption; 
		ImageView ivLogo, ivSubCategory, ivRedemption;
		View lvRedemption, lvRedemptionClickPane;

		TextView tvTerms, tvDescription, tvTermsViewFull, tvDescriptionViewFull;

		View lvAddressPane;
		TextView tvAddress, tvTelephone, tvUrl;

		View lvSocialPane, lvSocialSeparator;
		ImageView ivSocial1, ivSocial2, ivSocial3, ivSocial4, ivSocial5, ivSocial6;
		/// <summary>
		/// Link targets for the social icons in on-screen order; index i belongs to ivSocial(i+1),
		/// as built in Initialize.
		/// </summary>
		List<string> SocialUrlList = new List<string>();

		View lvSelectLocationPane;
		TextView tvOtherLocationCount;
		Spinner spnLocations;
		SpinnerArrayAdapter adtLocations;

		View lvMapPane;
		MapView mapView;
		ImageView ivTransparentForMap;

		View lvRateIt, lvReviewListPane, lvRatePane, lvFirstRate;
		RatingBar ratingBar;
		ListView listviewReviews;
		ReviewListAdapter adtReviews;
		GoogleMap mGoogleMap;
		LatLng OfferLocation;
		/// <summary>
		/// Location reported with history and savings logs; it starts as the caller's LocationId,
		/// becomes the server's LocationId in Initialize, and then follows the spinner.
		/// </summary>
		int SelectedLocationId;

		/// <summary>
		/// Set by OnActivityResult when the review screen returns Ok; OnResume, which runs after
		/// it, consumes the flag to show the thanks dialog.
		/// </summary>
		bool IsShowingReviewThanksDialogue = false;

		string SearchText
		{
			// Write-only: assigning a non-empty text hands the search back to the screen that
			// opened this one and closes this one.
			set 
			{ 
				// An empty or null search does nothing, so the screen stays open.
				if (string.IsNullOrEmpty (value))
					return;

				tvSearchBarCancel.Visibility = ViewStates.Gone;
				lvSearchBarCancel.Visibility = ViewStates.Gone;
				evSearch.Text = "";

				var intent = new Intent();
				intent.PutExtra(OffersActivity.INTENT_OFFER_SEARCH_TYPE, (int)Enums.OfferSearchType.SearchText);
				intent.PutExtra(OffersActivity.INTENT_SEARCH_PARAM, value);
				// The result carries the search type and the text; OnBackPressed then finishes the
				// activity so the caller receives them.
				SetResult(Result.Ok, intent);
				OnBackPressed ();
			}  
		}

		List<string> LocationStringList
		{
			// Builds one "City (Address)" entry per location, in the same order as
			// OfferData.Locations, so a spinner position equals a location index.
			get 
			{
				var result = new List<string> ();
				for (var i = 0; i < OfferData.Locations.Count; i++) 
				{
					result.Add (string.Format ("{0} ({1})", OfferData.Locations [i].City, OfferData.Locations [i].Address));
				}

				// The trailing prompt sits at index Locations.Count; the ItemSelected handler
				// ignores that position, and Initialize selects it at first.
				result.Add ("Select Location");
				return result;
			}
		}

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			// Every FindViewById below depends on this layout being set first.
			SetContentView(Resource.Layout.OfferDetail);

			lvContentPane = FindViewById<View>(Resource.Id.lvContentPane);
			scrollView = FindViewById<CustomScrollView>(Resource.Id.scrollView);
			ivFavourited = FindViewById<ImageView>(Resource.Id.ivFavourited);
			tvAddToFavourites = FindViewById<TextView>(Resource.Id.tvAddToFavourites);
			tvHowToUse = FindViewById<TextView>(Resource.Id.tvHowToUse);
			ivUseButtonIcon = FindViewById<ImageView>(Resource.Id.ivUseButtonIcon);

			rvSearchBar = FindViewById<View>(Resource.Id.rvSearchBar);
			evSearch = FindViewById<EditText>(Resource.Id.evSearch);
			lvSearchBarCancel = FindViewById<View>(Resource.Id.lvSearchBarCancel);
			tvSearchBarCancel = FindViewById<TextView>(Resource.Id.tvSearchBarCancel);

			ivLogo = FindViewById<ImageView>(Resource.Id.ivLogo);
			tvOfferTitle = FindViewById<TextView>(Resource.Id.tvOfferTitle);
			tvMerchantName = FindViewById<TextView>(Resource.Id.tvMerchantName);
			tvDetails = FindViewById<TextView>(Resource.Id.tvDetails);
			tvSubCategory = FindViewById<TextView>(Resource.Id.tvSubCategory);
			ivSubCategory = FindViewById<ImageView>(Resource.Id.ivSubCategory);
			ivRedemption = FindViewById<ImageView>(Resource.Id.ivRedemption);
			tvRedemption = FindViewById<TextView>(Resource.Id.tvRedemption);
			lvRedemption = FindViewById<View>(Resource.Id.lvRedemption);
			lvRedemptionClickPane = FindViewById<View>(Resource.Id.lvRedemptionClickPane);
			// Both redemption panes share one handler, which tells them apart by the sender's view
			// id.
			FindViewById<View>(Resource.Id.lvRedemptionLine).Click += RedemptionPane_Click;
			FindViewById<View>(Resource.Id.lvRedemptionOr).Click += RedemptionPane_Click;

			tvTerms = FindViewById<TextView>(Resource.Id.tvTerms);
			tvDescription = FindViewById<TextView>(Resource.Id.tvDescription);
			tvTermsViewFull = FindViewById<TextView>(Resource.Id.tvTermsViewFull);
			// Flips the label first and then chooses the text from the new label. For example,
			// from "View More" the label becomes "View Less" and the full terms are shown; a
			// second tap restores the truncated text.
			tvTermsViewFull.Click += (sender, e) => 
			{
				tvTermsViewFull.Text = tvTermsViewFull.Text.Equals("View More") ? "View Less" : "View More";

				ResourceHelper.SetHtml (tvTerms, tvTermsViewFull.Text.Equals("View More") 
					? StringHelper.GetTruncatedString (OfferData.Terms, Constants.TEXT_TRUNCATED_LENGTH, true) 
					: OfferData.Terms);
			};

			tvDescriptionViewFull = FindViewById<TextView>(Resource.Id.tvDescriptionViewFull);
			// Same toggle as the terms, applied to the description.
			tvDescriptionViewFull.Click += (sender, e) => 
			{
				tvDescriptionViewFull.Text = tvDescriptionViewFull.Text.Equals("View More") ? "View Less" : "View More";

				ResourceHelper.SetHtml (tvDescription, tvDescriptionViewFull.Text.Equals("View More") 
					? StringHelper.GetTruncatedString (OfferData.Description, Constants.TEXT_TRUNCATED_LENGTH, true) 
					: OfferData.Description);
			};

			lvAddressPane = FindViewById<View>(Resource.Id.lvAddressPane);
			tvAddress = FindViewById<TextView>(Resource.Id.tvAddress);
			tvTelephone = FindViewById<TextView>(Resource.Id.tvTelephone);
			tvUrl = FindViewById<TextView>(Resource.Id.tvUrl);
			tvUrl.Click += (sender, e) => 
			{
				OSHelper.OpenUrl(this, tvUrl.Text);
			};

			lvSocialPane = FindViewById<View>(Resource.Id.lvSocialPane);
			lvSocialSeparator = FindViewById<View>(Resource.Id.lvSocialSeparator);

			ivSocial1 = FindViewById<ImageView>(Resource.Id.ivSocial1);
			ivSocial2 = FindViewById<ImageView>(Resource.Id.ivSocial2);
			ivSocial3 = FindViewById<ImageView>(Resource.Id.ivSocial3);
			ivSocial4 = FindViewById<ImageView>(Resource.Id.ivSocial4);
			ivSocial5 = FindViewById<ImageView>(Resource.Id.ivSocial5);
			ivSocial6 = FindViewById<ImageView>(Resource.Id.ivSocial6);

			ivSocial1.Click += OnSocialIconClicked;
			ivSocial2.Click += OnSocialIconClicked;
			ivSocial3.Click += OnSocialIconClicked;
			ivSocial4.Click += OnSocialIconClicked;
			ivSocial5.Click += OnSocialIconClicked;
			ivSocial6.Click += OnSocialIconClicked;

			lvSelectLocationPane = FindViewById<View>(Resource.Id.lvSelectLocationPane);

			tvOtherLocationCount = FindViewById<TextView>(Resource.Id.tvOtherLocationCount);

			spnLocations = FindViewById<Spinner>(Resource.Id.spnLocations);
			// Moves the address, map camera and SelectedLocationId to the chosen location;
			// mGoogleMap is set by OnMapReady.
			spnLocations.ItemSelected += (object sender, AdapterView.ItemSelectedEventArgs e) => 
			{
				// Positions at or beyond Locations.Count are the "Select Location" prompt and
				// change nothing.
				if (e.Position >= OfferData.Locations.Count)
					return;

				spnLocations.SetSelection (e.Position);
				RefreshAddress (OfferData.Locations [e.Position]);
				OfferLocation = new LatLng(OfferData.Locations [e.Position].Lat.ToDouble (), OfferData.Locations [e.Position].Lng.ToDouble ());
				SelectedLocationId = OfferData.Locations [e.Position].Id.Value;
				mGoogleMap.AnimateCamera (CameraUpdateFactory.NewLatLngZoom (OfferLocation, 12f));
			};

			ratingBar = FindViewById<RatingBar>(Resource.Id.ratingBar);
			lvRatePane = FindViewById<View>(Resource.Id.lvRatePane);
			lvFirstRate = FindViewById<View>(Resource.Id.lvFirstRate);
			lvRateIt = FindViewById<View>(Resource.Id.lvRateIt);
			lvFirstRate.Click += (sender, e) => 
			{
				OpenReviewScreen ();
			};
			lvRateIt.Click += (sender, e) => 
			{
				OpenReviewScreen ();
			};

			lvReviewListPane = FindViewById<View>(Resource.Id.lvReviewListPane);;
			listviewReviews = FindViewById<ListView>(Resource.Id.listviewReviews);
			adtReviews = new ReviewListAdapter (this);
			listviewReviews.Adapter = adtReviews;
			// When a cell changes size, only the list height is recomputed; review data and rating
			// visibility are left as they are.
			adtReviews.ResizedCell += () => 
			{
				RefreshReviews (true);
			};
			adtReviews.ListItem_Selected += (int pos) => 
			{
			};

			rvBkgnds = FindViewById<View>(Resource.Id.rvBkgnds);
			ivTransparentForViewPager = FindViewById<ImageView>(Resource.Id.ivTransparentForViewPager);
			pageIndicator = FindViewById<PageIndicator>(Resource.Id.viewPageIndicator);
			vpBkgnds = FindViewById<ViewPager>(Resource.Id.vpBkgnds);

			adtBkgnds = new ViewPagerAdapter<BkgndImageFragment>(this.SupportFragmentManager);
			vpBkgnds.Adapter = adtBkgnds;
			// Maps the padded pager position back to a dot. With images A,B,C the pager holds
			// C,A,B,C,A: item 0 lights dot 2 (C), item 4 lights dot 0 (A), and any other item
			// lights dot current-1.
			vpBkgnds.PageSelected += (sender, e) => 
			{
				if (pageIndicator.DotCount > 1)
				{
					var current = vpBkgnds.CurrentItem;
					int index = 0;
					if (current == 0)
						index = pageIndicator.DotCount - 1;
					else if (current == adtBkgnds.Count - 1)
						index = 0;
					else
						index = current - 1;

					if (index != pageIndicator.ActiveDot)
						pageIndicator.ActiveDot = index;
				}
			};
			// When scrolling settles on a padding copy, it jumps without animation to the matching
			// real page (item 0 to Count-2, the last item to 1), so the carousel seems to loop.
			// Dragging pauses the auto slide and idle resumes it.
			vpBkgnds.PageScrollStateChanged += (sender, e) => 
			{
				switch (e.State)
				{
				case ViewPager.ScrollStateIdle:
					if (vpBkgnds.CurrentItem == 0)
					{
						vpBkgnds.SetCurrentItem(adtBkgnds.Count - 2, false);
					}
					else if (vpBkgnds.CurrentItem == adtBkgnds.Count - 1)
					{
						vpBkgnds.SetCurrentItem(1, false);
					}
					AutoSlideTimer.Start();
					break;
				case ViewPager.ScrollStateDragging:
					AutoSlideTimer.Stop();
					break;
				default:
					break;
				}
			};

			lvMapPane = FindViewById<View>(Resource.Id.lvMapPane);

			mapView = FindViewById<MapView>(Resource.Id.mapView);
			// MapView needs each lifecycle call forwarded by hand; the overrides below pass on
			// resume, pause, destroy, save state and low memory.
			mapView.OnCreate(savedInstanceState);

			ivTransparentForMap = FindViewById<ImageView>(Resource.Id.ivTransparentForMap);
			// The transparent overlay over the map receives touches first; OnTouch uses them to
			// keep the scroll view from taking map gestures.
			ivTransparentForMap.SetOnTouchListener(this);

			FindViewById<View>(Resource.Id.lvGoBack).Click += (object sender, EventArgs e) => 
			{
				OnBackPressed ();
			};

			// The clear icon shows only while there is text; the Cancel label is shown here but
			// hidden only by its own click or by a search.
			evSearch.TextChanged += (sender, e) => 
			{
				var text = evSearch.Text;
				lvSearchBarCancel.Visibility = string.IsNullOrEmpty (text) ? ViewStates.Gone : ViewStates.Visible;

				if (!string.IsNullOrEmpty (text))
					tvSearchBarCancel.Visibility = ViewStates.Visible;
			};

			evSearch.EditorAction += (sender, e) =>
			{
				if (e.ActionId == Android.Views.InputMethods.ImeAction.Search)
				{
					KeyboardHelper.HideKeyboard (evSearch);
					// Assigning the property starts the search and closes the screen, unless the
					// text is empty.
					SearchText = evSearch.Text;
				}
			};

			tvSearchBarCancel.Click += (sender, e) => 
			{
				evSearch.Text = "";
				KeyboardHelper.HideKeyboard (evSearch);
				tvSearchBarCancel.Visibility = ViewStates.Gone;
			};

			lvSearchBarCancel.Click += (sender, e) => 
			{
				evSearch.Text = "";
				evSearch.RequestFocus ();
			};

			// The favourite state is toggled on the server model first, then the icon and label
			// are redrawn from OfferData.Favourite.
			FindViewById<View>(Resource.Id.lvAddButton).Click += async (object sender, EventArgs e) =>
			{
				await ElvaDexManager.ToggleFavourite(OfferData);
				RefreshFavourited(true);
			};

			FindViewById<View>(Resource.Id.lvUseButton).Click += (object sender, EventArgs e) =>
			{
				HowToUseButton_Click();
			};

			// No dots until Initialize knows how many banner images there are; OnResume and
			// AutoSlide use DotCount to decide whether to slide.
			pageIndicator.DotCount = 0;
			pageIndicator.DotSpacing = ResourceHelper.DpToPx (this, 8);
			pageIndicator.DotDrawable = ContextCompat.GetDrawable (this, Resource.Drawable.dot_flipping_image);

			// System.Timers.Timer fires off the UI thread, and view calls must run on it, so the
			// slide is posted with RunOnUiThread.
			AutoSlideTimer.Elapsed += (sender, e) => 
			{
				RunOnUiThread(() => 
					{
						AutoSlide();
					});
			};

			tvOfferTitle.SetShadowLayer (ResourceHelper.DpToPx(this, 2), 0, 0, Color.Black);
			tvMerchantName.SetShadowLayer (ResourceHelper.DpToPx(this, 2), 0, 0, Color.Black);

			// Content stays hidden until the download succeeds; on failure it stays hidden behind
			// the error alert.
			lvContentPane.Visibility = ViewStates.Invisible;
			SelectedLocationId = ShortOfferData.LocationId.Value;
			DownloadOfferDetails ();
		}

		public override void OnBackPressed ()
		{
			// Finishes without calling the base method so the custom slide-out animation replaces
			// the default transition.
			Finish ();
			OverridePendingTransition (Resource.Animation.OnKillSlideInOutLeft, Resource.Animation.OnKillSlideOutRight);
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			mapView.OnResume();
			// Resumes sliding only for a real carousel; a single or empty banner never slides.
			if (pageIndicator.DotCount > 1)
				AutoSlideTimer.Start ();
				
			// A just-submitted review takes priority; the savings prompt is checked only on
			// resumes that do not follow a review.
			if (IsShowingReviewThanksDialogue) 
			{
				IsShowingReviewThanksDialogue = false;
				RefreshReviews (false);
				DialogsHelper.Alert (Constants.MESSAGE_THANKS_REVIEW, string.Format("Thanks {0}!", AppSetting.Member.Firstname));
			} 
			else
			{
				// Only the value "Show" opens the prompt; the "Call" value saved by
				// CallPhoneNumber does not match this test.
				if (PrefManager.ReadPrefString (Constants.PREF_SHOW_SAVINGS_ALERT) == "Show")
					OpenSavingsAlert ();
			}
		}

		protected override void OnPause ()
		{
			// The timer is stopped before the activity pauses so it does not page a view that is
			// not showing; OnResume starts it again.
			AutoSlideTimer.Stop();
			base.OnPause ();
			mapView.OnPause();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			mapView.OnDestroy();
		}

		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			mapView.OnSaveInstanceState(outState);
		}

		public override void OnLowMemory()
		{
			base.OnLowMemory();
			mapView.OnLowMemory();
		}

		/// <summary>
		/// Advances one page with animation; the pager's idle handler then wraps from the padding
		/// copies back to the real pages.
		/// </summary>
		void AutoSlide()
		{
			if (pageIndicator == null || vpBkgnds == null)
				return;

			if (pageIndicator.DotCount > 0)
				vpBkgnds.SetCurrentItem (vpBkgnds.CurrentItem + 1, true);
		}

		/// <summary>
		/// Async void: it runs on after OnCreate returns, and every failure is handled inside it.
		/// </summary>
		async void DownloadOfferDetails()
		{
			var isOnline = await ElvaDexManager.IsOnline ();
			if (!isOnline)
			{
				DialogsHelper.Alert (Constants.MESSAGE_OFFLINE, "ElvaDex");
				return;
			}

			// Nothing is shown when offline; the content pane simply stays invisible.
			DialogsHelper.ShowLoading ("Loading...");

			try 
			{
				// Any exception here or in Initialize falls to the catch block, which hides the
				// loading dialog and reports a network error.
				OfferData = await OfferClient.Instance.SingleOfferAsync (ShortOfferData.OfferId.Value, ShortOfferData.LocationId.Value, AppSetting.Member.MemberId.Value);
				Initialize ();
				lvContentPane.Visibility = ViewStates.Visible;
				DialogsHelper.HideLoading ();
				// Logs a view of the offer against the location chosen by Initialize.
				ElvaDexManager.LogOfferHistory (OfferData.OfferId.Value, SelectedLocationId, true, false);
			}
			catch
			{
				DialogsHelper.HideLoading ();
				DialogsHelper.Alert (Constants.MESSAGE_NETWORK_ERROR, "ElvaDex");
			}
		}

		void Initialize()
		{
			// Defers sizing the redemption click pane and filling the review list until the layout
			// has been measured; OnGlobalLayout removes this listener after one call.
			listviewReviews.ViewTreeObserver.AddOnGlobalLayoutListener(this);

			// Empty banner slots are skipped, so the carousel shows from zero to four images, in
			// order from first to fourth.
			BitmapHelper.SetImageUrl (ivLogo, Constants.BASEURL_LOGO_IMAGE + OfferData.OfferImage);

			var bkgndImageList = new List<string> ();
			if (OfferData.CM_OfferBannerImageDTO != null)
			{
				if (!string.IsNullOrEmpty (OfferData.CM_OfferBannerImageDTO.FirstImage))
					bkgndImageList.Add (Constants.BASEURL_BANNER_IMAGE + OfferData.CM_OfferBannerImageDTO.FirstImage);

				if (!string.IsNullOrEmpty (OfferData.CM_OfferBannerImageDTO.SecondImage))
					bkgndImageList.Add (Constants.BASEURL_BANNER_IMAGE + OfferData.CM_OfferBannerImageDTO.SecondImage);

				if (!string.IsNullOrEmpty (OfferData.CM_OfferBannerImageDTO.ThirdImage))
					bkgndImageList.Add (Constants.BASEURL_BANNER_IMAGE + OfferData.CM_OfferBannerImageDTO.ThirdImage);

				if (!string.IsNullOrEmpty (OfferData.CM_OfferBannerImageDTO.FourthImage))
					bkgndImageList.Add (Constants.BASEURL_BANNER_IMAGE + OfferData.CM_OfferBannerImageDTO.FourthImage);
			}

			pageIndicator.DotCount = bkgndImageList.Count;
			if (pageIndicator.DotCount > 1)
			{
				// With two or more images, a copy of the last goes in front and a copy of the
				// first goes at the end, for looping. For example A,B becomes B,A,B,A, while
				// DotCount stays 2.
				bkgndImageList.Insert(0, bkgndImageList.Last());
				bkgndImageList.Add(bkgndImageList[1]);
			}

			adtBkgnds.Clear ();
			for (var i = 0; i < bkgndImageList.Count; i++) 
			{
				adtBkgnds.Add (new BkgndImageFragment(bkgndImageList[i]));
			}
			adtBkgnds.NotifyDataSetChanged ();

			if (pageIndicator.DotCount > 1)
			{
				// Starts on the first real image, not on the padding copy at index 0.
				vpBkgnds.SetCurrentItem (1, false);
				AutoSlideTimer.Start ();
			}

			// Without images the banner area collapses; otherwise it is given a fixed height of
			// 154 dp.
			if (pageIndicator.DotCount == 0)
			{
				rvBkgnds.Visibility = ViewStates.Gone;
			}
			else
			{
				ResourceHelper.SetHeightByDP (rvBkgnds, 154, true);
			}

			tvOfferTitle.Text = OfferData.Title;
			tvMerchantName.Text = OfferData.MerchantName;

			evSearch.Hint = ElvaDexManager.GetSearchBarHint (OfferData.Category.Value);
			tvSubCategory.Text = ElvaDexManager.GetTitle (OfferData.Category, true);
			// The sub-category icon is picked by indexing a resource table with the category's
			// display order.
			ivSubCategory.SetImageResource (ImageHelper.SubCategoryImageResIds [ElvaDexManager.GetOrderIndex (OfferData.Category, true)]);

			ResourceHelper.SetHtml (tvDetails, OfferData.Details);

			if (OfferData.RedeemType != null)
			{
				// A redemption type that is not a defined enum value hides the redemption icon,
				// button icon and text, and leaves the button label unchanged.
				var redemptionType = (Enums.RedemptionType)OfferData.RedeemType.Value;
				if (!Enum.IsDefined (typeof(Enums.RedemptionType), redemptionType))
				{
					ivRedemption.Visibility = ViewStates.Invisible;
					ivUseButtonIcon.Visibility = ViewStates.Invisible;
					tvRedemption.Visibility = ViewStates.Invisible;
				}
				else
				{
					tvHowToUse.Text = ElvaDexManager.GetEnumDisplayShortName (redemptionType);
					ivRedemption.Visibility = ViewStates.Visible;
					ivUseButtonIcon.Visibility = ViewStates.Visible;
					tvRedemption.Visibility = ViewStates.Visible;

					// Both image tables are indexed by the type's display order; an entry of 0
					// means no image, and that icon is hidden instead.
					var imgId = ImageHelper.RedemptionTypeImageResIds[ElvaDexManager.GetEnumDisplayOrder (redemptionType)];
					if (imgId == 0)
						ivRedemption.Visibility = ViewStates.Invisible;
					else
						ivRedemption.SetImageResource (imgId);

					imgId = ImageHelper.RedemptionTypeButtonWhiteImageResIds[ElvaDexManager.GetEnumDisplayOrder (redemptionType)];
					if (imgId == 0)
						ivUseButtonIcon.Visibility = ViewStates.Invisible;
					else
						ivUseButtonIcon.SetImageResource (imgId);

					ResourceHelper.SetHtml (tvRedemption, ElvaDexManager.RedemptionText(OfferData, false));
				}
			}

			// Terms and description start truncated; the View More toggles appear only when the
			// plain text is longer than TEXT_TRUNCATED_LENGTH.
			ResourceHelper.SetHtml (tvTerms, StringHelper.GetTruncatedString (OfferData.Terms, Constants.TEXT_TRUNCATED_LENGTH, true));
			ResourceHelper.SetHtml (tvDescription, StringHelper.GetTruncatedString (OfferData.Description, Constants.TEXT_TRUNCATED_LENGTH, true));

			tvTermsViewFull.Visibility = StringHelper.ToPlainText (OfferData.Terms).Length > Constants.TEXT_TRUNCATED_LENGTH ? ViewStates.Visible : ViewStates.Gone;
			tvDescriptionViewFull.Visibility = StringHelper.ToPlainText (OfferData.Description).Length > Constants.TEXT_TRUNCATED_LENGTH ? ViewStates.Visible : ViewStates.Gone;

			// Links are packed in a fixed order (email, Facebook, Twitter, Instagram, Snapchat,
			// Pinterest) with the missing ones skipped. With only Facebook and Instagram, icon 1
			// gets Facebook, icon 2 gets Instagram, and icons 3 to 6 are invisible.
			SocialUrlList.Clear ();
			var resIds = new List<int> ();

			if (!string.IsNullOrEmpty (OfferData.OfferEmail))
			{
				SocialUrlList.Add (OfferData.OfferEmail);
				resIds.Add (Resource.Drawable.emailround);
			}
			if (!string.IsNullOrEmpty (OfferData.Facebook))
			{
				SocialUrlList.Add (OfferData.Facebook);
				resIds.Add (Resource.Drawable.facebookround);
			}
			if (!string.IsNullOrEmpty (OfferData.Twitter))
			{
				SocialUrlList.Add (OfferData.Twitter);
				resIds.Add (Resource.Drawable.twitterround);
			}
			if (!string.IsNullOrEmpty (OfferData.Instagram))
			{
				SocialUrlList.Add (OfferData.Instagram);
				resIds.Add (Resource.Drawable.instaround);
			}
			if (!string.IsNullOrEmpty (OfferData.Snapchat))
			{
				SocialUrlList.Add (OfferData.Snapchat);
				resIds.Add (Resource.Drawable.snapround);
			}
			if (!string.IsNullOrEmpty (OfferData.Pintrest))
			{
				SocialUrlList.Add (OfferData.Pintrest);
				resIds.Add (Resource.Drawable.pintround);
			}

			var ivSocialIcons = new ImageView[]{ ivSocial1, ivSocial2, ivSocial3, ivSocial4, ivSocial5, ivSocial6 };
			for (var i = 0; i < ivSocialIcons.Length; i++) 
			{
				// Invisible rather than Gone, so the visible icons keep their slots in the row.
				ivSocialIcons [i].Visibility = SocialUrlList.Count <= i ? ViewStates.Invisible : ViewStates.Visible; 
				if (i < resIds.Count)
					ivSocialIcons [i].SetImageResource (resIds [i]);
			}

			lvSocialPane.Visibility = SocialUrlList.Count == 0 ? ViewStates.Gone : ViewStates.Visible;
			lvSocialSeparator.Visibility = ViewStates.Visible;

			// Locations without both coordinates are dropped and the rest are sorted by city, so
			// the spinner, the markers and LocationStringList all use this order.
			if (OfferData.Locations != null)
				OfferData.Locations = new System.Collections.ObjectModel.ObservableCollection<CM_Merchantlocations> (OfferData.Locations.Where (x => 
				(!string.IsNullOrEmpty (x.Lat)) && (!string.IsNullOrEmpty (x.Lng))).OrderBy (x => x.City));
			// The server's location replaces the one passed in by the caller and is used for
			// logging from here on.
			SelectedLocationId = OfferData.LocationId.Value;

			// Address and map need at least one usable location and a positive LocationId. The
			// separator is hidden only when there are also no social links.
			if (OfferData.Locations == null || OfferData.Locations.Count == 0 || OfferData.LocationId <= 0)
			{
				lvAddressPane.Visibility = ViewStates.Gone;
				lvMapPane.Visibility = ViewStates.Gone;
				if (SocialUrlList.Count == 0)
					lvSocialSeparator.Visibility = ViewStates.Gone;
			}
			else
			{
				// The offer's own location is looked up after filtering; if it had no coordinates
				// the first usable location is shown instead.
				var location = OfferData.Locations.Where (x => x.Id == OfferData.LocationId).FirstOrDefault () ?? OfferData.Locations.First ();

				RefreshAddress (location);

				lvAddressPane.Visibility = ViewStates.Visible;
				lvMapPane.Visibility = ViewStates.Visible;

				OfferLocation = new LatLng (location.Lat.ToDouble(), location.Lng.ToDouble());

				// Built from the filtered list, so spinner positions line up with Locations
				// indexes.
				adtLocations = new SpinnerArrayAdapter (this, Resource.Layout.SpinnerCell, LocationStringList);
				adtLocations.SetDropDownViewResource (Resource.Layout.SpinnerCellDropDown);
				spnLocations.Adapter = adtLocations;
				// Selects the position equal to the adapter count, so no location is chosen at
				// first; the ItemSelected handler ignores positions at or beyond Locations.Count.
				spnLocations.SetSelection (adtLocations.Count);
			}

			// The chooser appears only with two or more locations; the count excludes the shown
			// one, so three locations display 2.
			if (OfferData.Locations == null || OfferData.Locations.Count < 2 || OfferData.LocationId <= 0)
			{
				lvSelectLocationPane.Visibility = ViewStates.Gone;
			}
			else
			{
				lvSelectLocationPane.Visibility = ViewStates.Visible;
				tvOtherLocationCount.Text = string.Format (Constants.OTHER_LOCATION_COUNT_FORMAT, OfferData.Locations.Count - 1);
			}

			// OnMapReady runs later and uses OfferLocation and Locations, both set above.
			mapView.GetMapAsync(this);

			// Called without a pop tip, so only the icon and label are set.
			RefreshFavourited ();
		}

		/// <summary>
		/// Runs once after Initialize: it makes the click pane as tall as the measured redemption
		/// row, unregisters itself, then fills the review list.
		/// </summary>
		public void OnGlobalLayout ()
		{
			var layoutparams = lvRedemptionClickPane.LayoutParameters; 
			layoutparams.Height = lvRedemption.MeasuredHeight; 
			lvRedemptionClickPane.LayoutParameters = layoutparams; 
			listviewReviews.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);

			RefreshReviews ();
		}

		/// <summary>
		/// Each icon opens the link at its own index in SocialUrlList, as packed by Initialize.
		/// </summary>
		void OnSocialIconClicked(object sender, EventArgs e)
		{
			if (sender == ivSocial1)
				OSHelper.OpenUrl (this, SocialUrlList [0]);
			else if (sender == ivSocial2)
				OSHelper.OpenUrl (this, SocialUrlList [1]);
			else if (sender == ivSocial3)
				OSHelper.OpenUrl (this, SocialUrlList [2]);
			else if (sender == ivSocial4)
				OSHelper.OpenUrl (this, SocialUrlList [3]);
			else if (sender == ivSocial5)
				OSHelper.OpenUrl (this, SocialUrlList [4]);
			else if (sender == ivSocial6)
				OSHelper.OpenUrl (this, SocialUrlList [5]);
		}

		/// <summary>
		/// With onlyReviewTable true, only the adapter is refreshed and the list height rewrapped;
		/// otherwise the list, the panes, the average rating and the rate buttons are rebuilt from
		/// OfferData.
		/// </summary>
		void RefreshReviews(bool onlyReviewTable = false)
		{
			if (!onlyReviewTable)
			{
				// Nothing to show when the offer has no ratings, or when none of them survive the
				// published-and-rated filter below.
				var hide = OfferData.Ratings == null || OfferData.Ratings.Count == 0;

				if (!hide)
				{
					// Only published reviews with a rating are listed, oldest first (undated ones
					// first of all).
					adtReviews.ItemList = OfferData.Ratings.OrderBy (x => x.AddedDate).Where (x => (x.IsPublished == true) && x.Rating.HasValue).Select(x => new ReviewModel(x, true)).ToList();
					hide = (adtReviews.ItemList == null) || (adtReviews.ItemList.Count == 0);
				}

				lvRatePane.Visibility = hide ? ViewStates.Invisible : ViewStates.Visible; 
				lvFirstRate.Visibility = hide ? ViewStates.Visible : ViewStates.Invisible; 
				lvReviewListPane.Visibility = hide ? ViewStates.Gone : ViewStates.Visible; 

				var previouslyRated = OfferData.AlreadyRated;
				var avgRate = 0;
				// A positive RatingOverride wins. Otherwise the average uses integer division, so
				// ratings 5, 4 and 4 give 13 / 3 = 4 stars; with no reviews the bar shows 0.
				if (OfferData.RatingOverride.HasValue && OfferData.RatingOverride.Value > 0)
					avgRate = OfferData.RatingOverride.Value;
				else if (adtReviews.ItemList != null && adtReviews.ItemList.Count > 0)
				{
					var ratingSum = 0;
					foreach (var review in adtReviews.ItemList)
					{
						ratingSum += review.Review.Rating.Value;
					}
					avgRate = ratingSum / adtReviews.ItemList.Count;
				}

				ratingBar.Rating = Math.Max (0, avgRate);

				// A member who has already rated gets both rate buttons dimmed and made
				// unclickable; OpenReviewScreen also checks lvRateIt.Clickable.
				lvRateIt.Clickable = !previouslyRated;
				lvRateIt.Alpha = previouslyRated ? 0.3f : 1;
	
				lvFirstRate.Clickable = !previouslyRated;
				lvFirstRate.Alpha = previouslyRated ? 0.3f : 1;
			}

			adtReviews.NotifyDataSetChanged ();
			// The list sits inside a scroll view, so its height is recomputed to fit all rows
			// after every data change.
			ResourceHelper.WrapContent (listviewReviews);
		}

		/// <summary>
		/// Builds the address one line per non-empty part, skipping the county when it matches the
		/// city. For example, Address "1 High St", City "Leeds" and County "Leeds" give "1 High
		/// St\nLeeds".
		/// </summary>
		void RefreshAddress(CM_Merchantlocations location)
		{
			var sb = new System.Text.StringBuilder ();
			if (!string.IsNullOrEmpty (location.Address))
				sb.Append (location.Address).Append ("\n");

			if (!string.IsNullOrEmpty (location.City))
				sb.Append (location.City).Append ("\n");

			if (location.City != location.CountyName && !string.IsNullOrEmpty (location.CountyName))
				sb.Append (location.CountyName).Append ("\n");

			if (!string.IsNullOrEmpty (location.PostCode))
				sb.Append (location.PostCode).Append ("\n");

			if (!string.IsNullOrEmpty (location.CountryName))
				sb.Append (location.CountryName).Append ("\n");

			var text = sb.ToString ();
			// Removes the final newline that the last appended part left behind.
			if (!string.IsNullOrEmpty (text))
				text = text.Substring (0, text.Length - 1);

			tvAddress.Text = text;
			tvTelephone.Text = location.Telephone;

			// The web site line is hidden when empty; otherwise it is shown underlined, and
			// tapping it opens the site through the handler set in OnCreate.
			if (string.IsNullOrEmpty (location.WebSite))
			{
				tvUrl.Visibility = ViewStates.Gone;
			}
			else
			{
				tvUrl.Visibility = ViewStates.Visible;
				tvUrl.Text = location.WebSite;
				tvUrl.PaintFlags = PaintFlags.UnderlineText; 
			}
		}

		/// <summary>
		/// Reads OfferData.Favourite; a null OfferData or a null flag both count as not favourited.
		/// </summary>
		void RefreshFavourited(bool withPopTip = false)
		{
			var favourited = false;
			if (OfferData != null && OfferData.Favourite == true)
				favourited = true;
			
			ivFavourited.SetImageResource (favourited ? Resource.Drawable.search_btn_close_dark : Resource.Drawable.search_btn_close);
			tvAddToFavourites.Text = favourited ? "Remove from Favourites" : "Add to Favourites";
		}

		public void OnMapReady (GoogleMap googleMap)
		{
			// Keeps the map static: controls and location layers are off, and a tap opens the full
			// map app at OfferLocation instead.
			if (googleMap == null)
				return;

			mGoogleMap = googleMap;

			googleMap.UiSettings.ZoomControlsEnabled = false;
			googleMap.UiSettings.CompassEnabled = false;
			googleMap.UiSettings.MyLocationButtonEnabled = false;
			googleMap.UiSettings.MapToolbarEnabled = false;
			googleMap.MyLocationEnabled = false;

			googleMap.MapClick += (sender, e) =>
			{
				if (OfferLocation == null)
					return;
				MapHelper.OpenGoogleMap (this, OfferLocation);
			};

			// Places one marker for every filtered location and then centres on the chosen
			// location at zoom 12.
			RefreshMapMarkers ();

			if (OfferLocation != null)
				mGoogleMap.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(OfferLocation, 12f));
		}

		/// <summary>
		/// Clears any earlier markers first, so calling this again does not duplicate them.
		/// </summary>
		void RefreshMapMarkers()
		{
			if (mGoogleMap == null)
				return;

			mGoogleMap.Clear ();

			if (OfferData.Locations == null)
				return;

			foreach (var location in OfferData.Locations) 
			{
				var icon = BitmapDescriptorFactory.FromResource (Resource.Drawable.POI);
				var option = new MarkerOptions ();
				option.SetPosition (new LatLng (location.Lat.ToDouble(), location.Lng.ToDouble ()));
				option.SetIcon (icon);
				option.Anchor (0.5f, 0.76744187F);
				mGoogleMap.AddMarker (option);
			}
		}

		/// <summary>
		/// Authenticates and logs the redemption tap, copies any offer code to the clipboard, then
		/// routes by type and pane. Print vouchers print; OnlinePhone from the line pane calls;
		/// CardOnline from the "or" pane opens the redemption screen; every other case falls
		/// through to the How To Use routing.
		/// </summary>
		async void RedemptionPane_Click (object sender, EventArgs e)
		{
			var success = await ElvaDexApplication.Instance.AuthenticateUserAndToken (this);
			if (!success)
				return;

			ElvaDexManager.LogOfferHistory (OfferData.OfferId.Value, SelectedLocationId, false, false);

			if (!string.IsNullOrEmpty (OfferData.Code))
				OSHelper.CopyTextToClipboard (OfferData.Code);

			var isRedemptionOr = (sender as View).Id == Resource.Id.lvRedemptionOr;
			var redemptionType = (Enums.RedemptionType)OfferData.RedeemType.Value;
			if (redemptionType == Enums.RedemptionType.PrintVoucher)
			{
				OpenPrintDialogue ();
				return;
			}
			else if (redemptionType == Enums.RedemptionType.OnlinePhone && !isRedemptionOr)
			{
				CallPhoneNumber ();
				return;
			}
			else if (redemptionType == Enums.RedemptionType.CardOnline && isRedemptionOr)
			{
				OpenRedemptionScreen ();
				return;
			}
			// Passes true so the How To Use path does not authenticate or log a second time.
			HowToUseButton_Click (true);
		}

		/// <summary>
		/// Called from the use button, it authenticates and logs a how-to-use event first; called
		/// from the redemption pane with true, it only routes by redemption type.
		/// </summary>
		async void HowToUseButton_Click(bool fromRedemPane = false)
		{
			if (!fromRedemPane)
			{
				var success = await ElvaDexApplication.Instance.AuthenticateUserAndToken (this);
				if (!success)
					return;

				ElvaDexManager.LogOfferHistory (OfferData.OfferId.Value, SelectedLocationId, false, true);
			}

			// Card-type offers open the digital card, phone types dial, Online opens the web site,
			// and any other type opens the redemption screen.
			switch ((Enums.RedemptionType)OfferData.RedeemType.Value) 
			{
			case Enums.RedemptionType.Card:
			case Enums.RedemptionType.CardOnline:
			case Enums.RedemptionType.PrintVoucher:
			case Enums.RedemptionType.DigitalCard:
				OpenRedemptionDigitalCard ();
				break;
			case Enums.RedemptionType.TelePhone:
			case Enums.RedemptionType.TelePhoneCard:
				CallPhoneNumber ();
				break;
			case Enums.RedemptionType.Online:
				OpenWebSite ();
				break;
			default:
				OpenRedemptionScreen ();
				break; 
			}
		}

		void OpenRedemptionScreen()
		{
			// Saving "Show" makes the next OnResume ask how much was saved.
			PrefManager.SavePrefString(Constants.PREF_SHOW_SAVINGS_ALERT, "Show");

			RedemptionActivity.OfferData = OfferData;
			// The result comes back to OnActivityResult, which ignores this request code.
			StartActivityForResult (typeof(RedemptionActivity), REQUEST_REDEMPTION);
			OverridePendingTransition (Resource.Animation.OnKillSlideInOutRight, Resource.Animation.OnKillSlideInOutLeft);
		}

		void OpenWebSite()
		{
			// Without a redemption URL nothing happens. If the URL fails to open, the flag is
			// cleared so no savings prompt follows.
			if (string.IsNullOrEmpty (OfferData.RedemptionString2))
				return;

			PrefManager.SavePrefString (Constants.PREF_SHOW_SAVINGS_ALERT, "Show");

			if (!OSHelper.OpenUrl (this, OfferData.RedemptionString2))
				PrefManager.SavePrefString (Constants.PREF_SHOW_SAVINGS_ALERT, "");
		}

		void OpenRedemptionDigitalCard()
		{
			PrefManager.SavePrefString (Constants.PREF_SHOW_SAVINGS_ALERT, "Show");

			RedemptionDigitalCardActivity.OfferData = OfferData;
			StartActivity (typeof(RedemptionDigitalCardActivity));
			OverridePendingTransition (Resource.Animation.OnKillSlideInOutRight, Resource.Animation.OnKillSlideInOutLeft);		
		}

		void CallPhoneNumber()
		{
			// Without a phone number nothing happens. A failed dial clears the flag.
			if (string.IsNullOrEmpty (OfferData.RedemptionString3))
				return;

			PrefManager.SavePrefString (Constants.PREF_SHOW_SAVINGS_ALERT, "Call");

			if (!OSHelper.CallPhoneNumber (this, OfferData.RedemptionString3))
				PrefManager.SavePrefString (Constants.PREF_SHOW_SAVINGS_ALERT, "");
		}

		void OpenPrintDialogue()
		{
			PrefManager.SavePrefString (Constants.PREF_SHOW_SAVINGS_ALERT, "Show");

			// A print job that fails to start clears the savings flag.
			if (!OSHelper.PrintFile (this, "Print Job Name", "print_file"))
				PrefManager.SavePrefString (Constants.PREF_SHOW_SAVINGS_ALERT, "");
		}

		void OpenReviewScreen()
		{
			// Both rate buttons route here, and lvRateIt.Clickable becomes false once the member
			// has rated, so a repeat review cannot be opened.
			if (!lvRateIt.Clickable)
				return;
			
			ReviewActivity.OfferData = OfferData;
			StartActivityForResult (typeof(ReviewActivity), REQUEST_REVIEW);
			OverridePendingTransition (Resource.Animation.OnKillSlideInOutRight, Resource.Animation.OnKillSlideInOutLeft);		
		}

		void OpenSavingsAlert()
		{
			// Clears the flag first so the prompt is not shown again on the next resume.
			PrefManager.SavePrefString (Constants.PREF_SHOW_SAVINGS_ALERT, "");

			var contentView = LayoutInflater.FromContext (this).Inflate (Resource.Layout.InputCell, null);
			var evInput = contentView.FindViewById<EditText> (Resource.Id.evInput);
			evInput.Hint = Constants.SAVINGS_ALERT_HINT;
			evInput.SetFilters(new IInputFilter[]{ new InputFilterLengthFilter (Constants.TOTAL_SAVINGS_MAX_LEN) });

			var dlg = new Android.App.AlertDialog.Builder(this);
			dlg.SetTitle (Constants.SAVINGS_ALERT_TITLE)
			.SetMessage (Constants.SAVINGS_ALERT_MESSAGE)
			.SetView (contentView)
				.SetPositiveButton("Save", async delegate 
				{
					var text = evInput.Text;
					decimal savings;
					// Empty or non-numeric input shows an alert and then reopens this dialog; only
					// a parsed decimal is logged against the offer and SelectedLocationId.
					if (string.IsNullOrEmpty (text) || !decimal.TryParse (text, out savings))
					{
						await DialogsHelper.AlertAsync(Constants.MESSAGE_CORRECT_SAVINGS_VALUE, "ElvaDex");
						OpenSavingsAlert();
						return;
					}

					DialogsHelper.ShowToast (Constants.TOAST_SAVINGS_ALERT, true);
					ElvaDexManager.LogOfferSavings (OfferData.OfferId.Value, SelectedLocationId, savings);
				})
				.SetNegativeButton("Close", delegate 
				{
				});
			dlg.Show();

			KeyboardHelper.ShowKeyboard (evInput);
		}

		#region Touch Eating
		/// <summary>
		/// Down and Move on the map overlay stop the scroll view from intercepting, so the map can
		/// pan; Up gives scrolling back. Returning false lets the touch carry on to the map
		/// underneath.
		/// </summary>
		public bool OnTouch (View v, MotionEvent e)
		{
			if (v == ivTransparentForMap)
			{
				switch(e.Action) 
				{
				case MotionEventActions.Down:
					scrollView.RequestDisallowInterceptTouchEvent(true);
					break;
				case MotionEventActions.Up:
					scrollView.RequestDisallowInterceptTouchEvent(false);
					break;
				case MotionEventActions.Move:
					scrollView.RequestDisallowInterceptTouchEvent(true);
					break;
				}
			}
			return false;
		}
		#endregion

		protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult (requestCode, resultCode, data);

			// Nothing is refreshed after a redemption; the savings prompt is left to OnResume and
			// the saved flag.
			if (requestCode == REQUEST_REDEMPTION)
			{
				return;
			}
			else if (requestCode == REQUEST_REVIEW)
			{
				// After a review, the favourite label is redrawn, and an Ok result makes the
				// coming OnResume refresh the reviews and show the thanks.
				RefreshFavourited ();
				IsShowingReviewThanksDialogue = resultCode == Result.Ok;
			}
		}
	}
}
