/*
 * Builds the app's home screen and hands the user off to the offer lists, offer details,
 * categories, notifications and favourites. HomeFragment wires up a search bar, a looping carousel
 * of featured offers, and four grids showing the first few new, near, suggested and favourite
 * offers; all data is read from ElvaDexManager's shared lists. OnViewCreated binds views and
 * handlers, then OnResume either downloads fresh offers or just redraws via RefreshControls.
 * OfferGridAdapter fills the grids and reports heart taps back with the grid they came from.
 * BigOfferFragment renders one carousel card and reports taps through its Clicked action.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content.PM;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Android.Text;
using Square.Picasso;
using Android.Support.V4.Content;
using Android.Graphics;
using Android.Views.InputMethods;
using Android.Support.V4.View;
using ClubWebApi;
using Newtonsoft.Json;
using Android.Support.V4.Widget;
using Java.Lang;
using Android.Support.V4.App;
using System.Threading.Tasks;
using Creuna.MonoDroid.PageHelper;
using System.Timers;

namespace ElvaDex.Droid
{
	/// <summary>
	/// Home fragment
	/// </summary>
	public class HomeFragment : BaseFragment
	{
		#region Variables

		View lvNotification;
		SwipeRefreshLayout srlOffers;
		ScrollView scrollView;

		View rvSearchBar;
		EditText evSearch;
		View lvSearchBarCancel;
		TextView tvSearchBarCancel;

		View rvFeatured;
		PageIndicator pageIndicator;
		ViewPager vpFeatured;
		ViewPagerAdapter<BigOfferFragment> adtFeatured;
		/// <summary>
		/// Fires on a thread-pool thread every AUTO_SLIDE_INTERVAL; the Elapsed handler set in
		/// Initialize posts AutoSlide to the UI thread. It is started only when the carousel has
		/// two or more dots, and stopped on drag, pause and before a download.
		/// </summary>
		System.Timers.Timer AutoSlideTimer = 
			new System.Timers.Timer(Constants.AUTO_SLIDE_INTERVAL);

		TextView tvNewOffersCount;
		TextView tvNearOffersCount;
		TextView tvSuggestedOffersCount;
		TextView tvFavouritesCount;

		GridView gridNewOffers;
		GridView gridNearOffers;
		GridView gridSuggestedOffers;
		GridView gridFavourites;

		OfferGridAdapter adtNewOffers;
		OfferGridAdapter adtNearOffers;
		OfferGridAdapter adtSuggestedOffers;
		OfferGridAdapter adtFavourites;

		/// <summary>
		/// Request code passed to StartActivityForResult in OpenOfferDetail; OnActivityResult acts
		/// only on results carrying it.
		/// </summary>
		private readonly int REQUEST_OFFER_DETAIL = 100;

		/// <summary>
		/// Each read goes straight to ElvaDexManager, so a refresh always sees its current lists.
		/// This property returns FeaturedCarouselList, which builds the carousel pages, while the
		/// dot count and featured visibility use ElvaDexManager.FeaturedOfferList.
		/// </summary>
		List<ShortOfferModel> FeaturedOfferList
		{ 
			get { return ElvaDexManager.FeaturedCarouselList; }
		}

		List<ShortOfferModel> NewOfferList
		{
			get { return ElvaDexManager.NewOfferList; }
		}

		List<ShortOfferModel> NearOfferList
		{
			get { return ElvaDexManager.NearOfferList; }
		}

		List<ShortOfferModel> SuggestedOfferList
		{
			get { return ElvaDexManager.SuggestedOfferList; }
		}

		List<ShortOfferModel> FavouriteOfferList
		{
			get { return ElvaDexManager.FavouritesList; }
		}

		string SearchText
		{
			// Write-only: assigning non-empty text clears the search bar and opens OffersActivity
			// with a text search. Null or empty input is ignored, so submitting a blank box does
			// nothing.
			set
			{
				if (string.IsNullOrEmpty(value))
					return;

				tvSearchBarCancel.Visibility = ViewStates.Gone;
				lvSearchBarCancel.Visibility = ViewStates.Gone;
				// Clearing the box also fires TextChanged, which hides the clear button again;
				// value has already been captured for the intent.
				evSearch.Text = "";

				var intent = new Intent(Activity, typeof(OffersActivity));
				intent.PutExtra(OffersActivity.INTENT_OFFER_SEARCH_TYPE, (int)Enums.OfferSearchType.SearchText);
				intent.PutExtra(OffersActivity.INTENT_SEARCH_PARAM, value);
				Activity.StartActivity(intent);
				Activity.OverridePendingTransition(Resource.Animation.anim_slide_in_to_left, Resource.Animation.anim_slide_out_from_left);
			}
		}
		#endregion

		#region Activity Overrides
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.fragment_home, container, false);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			//swipe refresh
			srlOffers = view.FindViewById<SwipeRefreshLayout>(Resource.Id.srl_offers);
			srlOffers.SetColorSchemeResources(
				Android.Resource.Color.HoloBlueBright,
				Android.Resource.Color.HoloGreenLight,
				Android.Resource.Color.HoloOrangeLight,
				Android.Resource.Color.HoloRedLight);
			// Turns the pull spinner off at once so only the loading dialog from
			// DownloadHomeOffers shows while the download runs.
			srlOffers.Refresh += async (sender, e) =>
			{
				//hide keyboard
				KeyboardHelper.HideKeyboard(Activity);

				//cancel swipe refresh
				srlOffers.Refreshing = false;

				//call refresh list
				await DownloadHomeOffers();
			};

			//notification
			lvNotification = view.FindViewById(Resource.Id.lv_main_notification);

			//scroll view
			scrollView = view.FindViewById<ScrollView>(Resource.Id.sv_main);

			//search bar
			rvSearchBar = view.FindViewById(Resource.Id.rv_offers_search_bar);
			evSearch = view.FindViewById<EditText>(Resource.Id.ev_offers_search_bar);
			lvSearchBarCancel = view.FindViewById(Resource.Id.lv_offers_search_bar_cancel);
			tvSearchBarCancel = view.FindViewById<TextView>(Resource.Id.tv_offers_search_bar_cancel);

			//pager - featured
			rvFeatured = view.FindViewById(Resource.Id.rv_main_featured_outer);
			pageIndicator = view.FindViewById<PageIndicator>(Resource.Id.pi_main_featured);
			vpFeatured = view.FindViewById<ViewPager>(Resource.Id.vp_main_featured);
			// The carousel pages are fragments nested in this one, so their adapter uses the child
			// fragment manager.
			adtFeatured = new ViewPagerAdapter<BigOfferFragment>(ChildFragmentManager);
			vpFeatured.Adapter = adtFeatured;

			//viewpager page selected event
			vpFeatured.PageSelected += (object sender, ViewPager.PageSelectedEventArgs e) =>
			{
				//only 2 or more page resize
				if (pageIndicator.DotCount > 1)
				{
					// Maps a pager position to a dot, treating the first and last pages as the
					// wrap ends of a loop. Example with 5 pages and 3 dots: position 0 gives dot
					// 2, position 4 gives dot 0, position 2 gives dot 1.
					int position = vpFeatured.CurrentItem;
					int activeDot = 0;

					//get active page index
					if (position == 0)
					{
						activeDot = pageIndicator.DotCount - 1;
					}
					else if (position == FeaturedOfferList.Count - 1)
					{
						activeDot = 0;
					}
					else
					{
						activeDot = position - 1;
					}

					//update page indicator position
					if (activeDot != pageIndicator.ActiveDot)
					{
						// Set only when it changes, so a silent jump that lands on the same dot
						// does not redraw the indicator.
						pageIndicator.ActiveDot = activeDot;
					}
				}
			};

			//viewpager page scrolled event
			vpFeatured.PageScrollStateChanged += (object sender, ViewPager.PageScrollStateChangedEventArgs e) =>
			{
				//disable refresh layout when user swipe
				srlOffers.Enabled = e.State != ViewPager.ScrollStateDragging;

				//disable scroll swipe when user swipe
				scrollView.RequestDisallowInterceptTouchEvent(e.State == ViewPager.ScrollStateDragging);

				// Once the pager settles on an end page it jumps without animation to its twin
				// inside the loop. With 5 pages, settling on 0 jumps to 3 and settling on 4 jumps
				// to 1, so swiping and auto-slide can go on forever in either direction.
				if (e.State == ViewPager.ScrollStateIdle)
				{
					if (pageIndicator.DotCount > 1)
					{
						if (vpFeatured.CurrentItem == 0)
						{
							vpFeatured.SetCurrentItem(adtFeatured.Count - 2, false);
						}
						else if (vpFeatured.CurrentItem == adtFeatured.Count - 1)
						{
							vpFeatured.SetCurrentItem(1, false);
						}
						// Resumes auto-slide after a drag; dragging stops it, so the user's swipe
						// is not fought by the timer.
						AutoSlideTimer.Start();
					}
				}
				else if (e.State == ViewPager.ScrollStateDragging)
				{
					AutoSlideTimer.Stop();
				}
			};

			//new offers
			tvNewOffersCount = view.FindViewById<TextView>(Resource.Id.tv_main_new_offers_count);
			gridNewOffers = view.FindViewById<GridView>(Resource.Id.grid_main_new_offers);
			// The grid itself is passed in so FavouriteChanged can tell which section a heart tap
			// came from.
			adtNewOffers = new OfferGridAdapter(Activity, gridNewOffers, false);
			gridNewOffers.Adapter = adtNewOffers;
			adtNewOffers.FavouriteChanged += FavouriteChanged;

			gridNewOffers.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
			{
				// Positions index the full list: the adapter shows a prefix of it via Take, so
				// grid position and list index match.
				OpenOfferDetail(NewOfferList[e.Position]);
			};

			//near offers
			tvNearOffersCount = view.FindViewById<TextView>(Resource.Id.tv_main_near_offers_count);
			gridNearOffers = view.FindViewById<GridView>(Resource.Id.grid_main_near_offers);
			// Only this section uses the small cell layout, which has no heart button, so this
			// adapter never raises FavouriteChanged.
			adtNearOffers = new OfferGridAdapter(Activity, gridNearOffers, true);
			gridNearOffers.Adapter = adtNearOffers;
			adtNearOffers.FavouriteChanged += FavouriteChanged;

			gridNearOffers.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
			{
				OpenOfferDetail(NearOfferList[e.Position]);
			};

			//suggested offers
			tvSuggestedOffersCount = view.FindViewById<TextView>(Resource.Id.tv_main_suggested_offers_count);
			gridSuggestedOffers = view.FindViewById<GridView>(Resource.Id.grid_main_suggested_offers);
			adtSuggestedOffers = new OfferGridAdapter(Activity, gridSuggestedOffers, false);
			gridSuggestedOffers.Adapter = adtSuggestedOffers;
			adtSuggestedOffers.FavouriteChanged += FavouriteChanged;

			gridSuggestedOffers.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
			{
				OpenOfferDetail(SuggestedOfferList[e.Position]);
			};

			//favourites
			tvFavouritesCount = view.FindViewById<TextView>(Resource.Id.tv_main_favourites_count);
			gridFavourites = view.FindViewById<GridView>(Resource.Id.grid_main_favourites);
			adtFavourites = new OfferGridAdapter(Activity, gridFavourites, false);
			gridFavourites.Adapter = adtFavourites;
			adtFavourites.FavouriteChanged += FavouriteChanged;

			gridFavourites.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
			{
				OpenOfferDetail(FavouriteOfferList[e.Position]);
			};

			//show menu action
			view.FindViewById(Resource.Id.lv_main_title_menu).Click += (object sender, EventArgs e) =>
			{
				(Activity as HomeActivity).ToggleMenu();
			};

			//show notifications
			lvNotification.Click += delegate
			{
				Activity.StartActivity(typeof(NotificationActivity));
				Activity.OverridePendingTransition(Resource.Animation.anim_slide_in_up, Resource.Animation.anim_slide_out_up);
			};

			//show category list
			view.FindViewById(Resource.Id.rv_main_category).Click += (object sender, EventArgs e) =>
			{
				var intent = new Intent(Activity, typeof(CategoryActivity));
				intent.PutExtra(CategoryActivity.INTENT_SUBCATEGORIES, false);
				intent.PutExtra(CategoryActivity.INTENT_SHOULD_GOTO_OFFERS, true);
				Activity.StartActivity(intent);
				Activity.OverridePendingTransition(Resource.Animation.anim_slide_in_up, Resource.Animation.anim_slide_out_up);
			};

			//see all offers
			view.FindViewById(Resource.Id.bt_main_see_all_new_offers).Click += (object sender, EventArgs e) =>
			{
				// Tags 1 to 4 select the section in SeeAllButton_Click: new, near, suggested,
				// favourites.
				SeeAllButton_Click(1);
			};

			view.FindViewById(Resource.Id.bt_main_see_all_near_offers).Click += (object sender, EventArgs e) =>
			{
				SeeAllButton_Click(2);
			};

			view.FindViewById(Resource.Id.bt_main_see_all_suggested_offers).Click += (object sender, EventArgs e) =>
			{
				SeeAllButton_Click(3);
			};

			view.FindViewById(Resource.Id.bt_main_see_all_favourites).Click += (object sender, EventArgs e) =>
			{
				SeeAllButton_Click(4);
			};

			//search edittext changed event
			evSearch.TextChanged += (object sender, TextChangedEventArgs e) =>
			{
				var text = evSearch.Text;
				// The clear button follows whether there is text; the cancel label is shown once
				// text is typed and stays until cancel is tapped or a search is submitted.
				lvSearchBarCancel.Visibility = string.IsNullOrEmpty(text) ? ViewStates.Gone : ViewStates.Visible;
				if (!string.IsNullOrEmpty(text))
				{
					tvSearchBarCancel.Visibility = ViewStates.Visible;
				}
			};

			//search edittext action event
			evSearch.EditorAction += (object sender, TextView.EditorActionEventArgs e) =>
			{
				if (e.ActionId == ImeAction.Search)
				{
					//hide soft keyboard when press enter
					KeyboardHelper.HideKeyboard(evSearch);
					// Goes through the SearchText setter, which launches the search only for
					// non-empty text.
					SearchText = evSearch.Text;
				}
			};

			//search edittext cancel event
			tvSearchBarCancel.Click += (object sender, EventArgs e) =>
			{
				// Cancel clears the text and drops the keyboard; clear keeps focus in the box so
				// the user can retype.
				evSearch.Text = "";
				KeyboardHelper.HideKeyboard(evSearch);
				tvSearchBarCancel.Visibility = ViewStates.Gone;
			};

			//search clear event
			lvSearchBarCancel.Click += (object sender, EventArgs e) =>
			{
				evSearch.Text = "";
				evSearch.RequestFocus();
			};

			// Kept hidden until OnResume has filled the controls, so unpopulated grids are not
			// shown.
			scrollView.Visibility = ViewStates.Invisible;
			// Must come after the views are bound, because it styles pageIndicator and hooks the
			// timer to AutoSlide.
			Initialize();
		}

		/// <summary>
		/// async void because it overrides a lifecycle method; the refresh or redraw is done before
		/// the scroll view is made visible.
		/// </summary>
		public override async void OnResume()
		{
			base.OnResume();

			//should refresh offer
			if (AppSetting.ShouldRefreshOffers)
			{
				// ShouldRefreshOffers stays true until a download finishes, so an offline attempt
				// is retried on the next resume.
				await DownloadHomeOffers();
			}
			else
			{
				RefreshControls();
			}

			//show scroll view
			scrollView.Visibility = ViewStates.Visible;

			//log user stat
			MemberClient.Instance.LogUserStatAsync(AppSetting.Member.MemberId.Value, 1, 0);
		}

		public override void OnPause()
		{
			// Stops auto-slide while the fragment is off screen; RefreshControls starts it again
			// on the next resume.
			AutoSlideTimer.Stop();
			base.OnPause();
		}
		#endregion

		#region Functions
		/// <summary>
		/// Initialize the page
		/// </summary>
		void Initialize()
		{
			//reset page indicator
			pageIndicator.DotCount = 0;

			//setup page indicator styles
			pageIndicator.DotDrawable = ContextCompat.GetDrawable(Activity, Resource.Drawable.ic_page_indfeatured);
			// Pixel spacing derived from 8 dp so the dots keep the same physical gap on any screen
			// density.
			pageIndicator.DotSpacing = ResourceHelper.DpToPx(Activity, 8);

			//setup auto slide timer
			AutoSlideTimer.Elapsed += (object sender, ElapsedEventArgs e) =>
			{
				//run on UI thread
				Activity.RunOnUiThread(() =>
				{
					// AutoSlide touches views, which may only be changed on the UI thread, hence
					// the RunOnUiThread hop from the timer thread.
					AutoSlide();
				});
			};
		}

		/// <summary>
		/// Download home offers from webservice
		/// </summary>
		async Task DownloadHomeOffers()
		{
			//waiting for connection if now offline
			bool isOnline = await ElvaDexManager.IsOnline();
			// When offline, shows an alert and returns before the loading dialog appears, leaving
			// ShouldRefreshOffers set.
			if (!isOnline)
			{
				DialogsHelper.Alert(Constants.MESSAGE_OFFLINE, "ElvaDex");
				return;
			}

			//stop vp featured keep slide
			AutoSlideTimer.Stop();

			//show loading
			DialogsHelper.ShowLoading("Refreshing...");

			//download offers from WS
			await ElvaDexManager.DownloadHomeOffers();

			//fetch user unread notifications
			var notifications = await MemberClient.Instance.GetNotificationsAsync(AppSetting.Member.MemberId.Value);
			// New notifications are appended to the stored ones and saved; an empty or null fetch
			// leaves storage as is. RefreshControls then reads this store to decide whether the
			// notification indicator shows.
			if (notifications != null && notifications.Count() > 0)
			{
				//save notifications to db
				var prevNotifications = ElvaDexManager.ReadNotifications();
				prevNotifications.AddRange(notifications);
				ElvaDexManager.SaveNotifications(prevNotifications);
			}

			//refresh form
			RefreshControls();

			//hide loading
			DialogsHelper.HideLoading();

			//reset should refresh
			AppSetting.ShouldRefreshOffers = false;
		}

		/// <summary>
		/// Auto slide to next
		/// </summary>
		void AutoSlide()
		{
			// Guards against a tick arriving before the views have been bound.
			if (pageIndicator == null || vpFeatured == null)
			{
				return;
			}

			//only auto slide when more than 1 offers
			if (pageIndicator.DotCount > 1)
			{
				//show next offer
				vpFeatured.SetCurrentItem(vpFeatured.CurrentItem + 1, true);
			}
		}

		/// <summary>
		/// Refresh all controls
		/// </summary>
		void RefreshControls()
		{
			//show notification indicator
			lvNotification.Visibility = (ElvaDexManager.ReadNotifications().Count > 0 ? ViewStates.Visible : ViewStates.Invisible);

			//update search bar's hint
			evSearch.Hint = ElvaDexManager.GetSearchBarHintDefault();

			//refresh offers list
			if (FeaturedOfferList != null)
			{
				//refresh featured list
				adtFeatured.Clear();

				// The carousel is rebuilt from scratch on every refresh, and each card's Clicked
				// opens the detail screen for its own offer.
				foreach (var item in FeaturedOfferList)
				{
					BigOfferFragment fragment = new BigOfferFragment(item);
					fragment.Clicked = (ShortOfferModel offerData) =>
					{
						OpenOfferDetail(offerData);
					};
					adtFeatured.Add(fragment);
				}

				//set page length
				pageIndicator.DotCount = System.Math.Min(4, 
											      ElvaDexManager.FeaturedOfferList == null 
											      ? 0 
											      : ElvaDexManager.FeaturedOfferList.Count);
				adtFeatured.NotifyDataSetChanged();

				//move page to second card and allow auto move
				if (pageIndicator.DotCount > 1)
				{
					// Page 1 is the first real card, since page 0 is treated as the loop's wrap
					// end.
					vpFeatured.SetCurrentItem(1, false);
					AutoSlideTimer.Start();
				}
			}

			//check whether featured have offers
			if (ElvaDexManager.FeaturedOfferList == null || ElvaDexManager.FeaturedOfferList.Count == 0)
			{
				rvFeatured.Visibility = ViewStates.Gone;
			}
			else
			{
				// Fixed 154 dp height for the carousel block whenever featured offers exist.
				ResourceHelper.SetHeightByDP(rvFeatured, 154, true);
			}


			//refresh offer items
			RefreshNewOffers();
			RefreshNearOffers();
			RefreshSuggestedOffers();
			RefreshFavouriteOffers();
		}

		/// <summary>
		/// Refresh new offers
		/// </summary>
		void RefreshNewOffers()
		{
			//change grid height
			if (NewOfferList.Count == 0)
			{
				// 16 dp when empty, 206 dp for one or two offers, 412 dp for three or four; the
				// heights step at 2 and the grid shows at most 4 cells.
				ResourceHelper.SetHeightByDP(gridNewOffers, 16, true);
			}
			else if (NewOfferList.Count <= 2)
			{
				ResourceHelper.SetHeightByDP(gridNewOffers, 206, true);
			}
			else
			{
				ResourceHelper.SetHeightByDP(gridNewOffers, 412, true);
			}

			//refresh new offers
			tvNewOffersCount.Text = string.Format("({0})", NewOfferList.Count);
			adtNewOffers.ItemList = NewOfferList.Take(4).ToList();
			adtNewOffers.NotifyDataSetChanged();
		}

		/// <summary>
		/// Refresh near offers
		/// </summary>
		void RefreshNearOffers()
		{
			//change grid height
			if (NearOfferList.Count == 0)
			{
				ResourceHelper.SetHeightByDP(gridNearOffers, 16, true);
			}
			else
			{
				// Cell width is the screen width less 48 dp, split three ways, and the grid height
				// adds 60 dp to it. Example at 3x density on a 1080 px screen: (1080 − 144) / 3 =
				// 312, plus 180 gives 492 px.
				var width = (float)(ResourceHelper.GetScreenWidth(Activity) - ResourceHelper.DpToPx(Activity, 48)) / 3;
				var height = (int)(width + ResourceHelper.DpToPx(Activity, 60));
				ResourceHelper.SetHeightByPixel(gridNearOffers, height, true);
			}

			//refresh near offers
			tvNearOffersCount.Text = string.Format("({0})", NearOfferList.Count);
			adtNearOffers.ItemList = NearOfferList.Take(3).ToList();
			adtNearOffers.NotifyDataSetChanged();

		}

		/// <summary>
		/// Refresh suggested offers
		/// </summary>
		void RefreshSuggestedOffers()
		{
			//change grid height
			if (SuggestedOfferList.Count == 0)
			{
				ResourceHelper.SetHeightByDP(gridSuggestedOffers, 16, true);
			}
			else if (SuggestedOfferList.Count <= 2)
			{
				ResourceHelper.SetHeightByDP(gridSuggestedOffers, 206, true);
			}
			else
			{
				ResourceHelper.SetHeightByDP(gridSuggestedOffers, 412, true);
			}

			//refresh suggestion offers
			tvSuggestedOffersCount.Text = string.Format("({0})", SuggestedOfferList.Count);
			adtSuggestedOffers.ItemList = SuggestedOfferList.Take(4).ToList();
			adtSuggestedOffers.NotifyDataSetChanged();
		}

		/// <summary>
		/// Refresh favourite offers
		/// </summary>
		void RefreshFavouriteOffers()
		{
			//change grid height
			if (FavouriteOfferList.Count == 0)
			{
				ResourceHelper.SetHeightByDP(gridFavourites, 16, true);
			}
			else
			{
				// Favourites show at most two cells, so any non-empty list uses the 206 dp height.
				ResourceHelper.SetHeightByDP(gridFavourites, 206, true);
			}

			//refresh favourite offers
			tvFavouritesCount.Text = string.Format("({0})", FavouriteOfferList.Count);
			adtFavourites.ItemList = FavouriteOfferList.Take(2).ToList();
			adtFavourites.NotifyDataSetChanged();
		}

		/// <summary>
		/// Open the offer detail
		/// </summary>
		/// <param name="offerData">Offer data.</param>
		void OpenOfferDetail(ShortOfferModel offerData)
		{
			// The offer reaches the detail screen through a static field rather than the intent.
			// Starting from the fragment sends the result back to this fragment's
			// OnActivityResult.
			OfferDetailActivity.ShortOfferData = offerData;
			StartActivityForResult(new Intent(Activity, typeof(OfferDetailActivity)), REQUEST_OFFER_DETAIL);
			Activity.OverridePendingTransition(Resource.Animation.anim_slide_in_to_left, Resource.Animation.anim_slide_out_from_left);
		}

		/// <summary>
		/// Favourite changed
		/// </summary>
		/// <param name="offerData">Offer data.</param>
		/// <param name="position">Position.</param>
		async void FavouriteChanged(object gridView, ShortOfferModel offerData, int position)
		{
			//toggle favourite
			await ElvaDexManager.ToggleFavourite(offerData);

			//refresh favourite list
			RefreshFavouriteOffers();

			// gridView is the grid passed to that adapter's constructor, so it tells which section was
			// tapped. A tap in the favourites grid falls to the else branch, since its offer may
			// appear in any other section.
			if (gridView == gridNewOffers)
			{
				RefreshNewOffers();
			}
			else if (gridView == gridNearOffers)
			{
				RefreshNearOffers();
			}
			else if (gridView == gridSuggestedOffers)
			{
				RefreshSuggestedOffers();
			}
			else
			{
				RefreshNewOffers();
				RefreshNearOffers();
				RefreshSuggestedOffers();
			}
		}

		/// <summary>
		/// See all button click
		/// </summary>
		/// <param name="tag">Tag.</param>
		void SeeAllButton_Click(int tag)
		{
			//move to favourites page
			if (tag == 4)
			{
				// Favourites have their own screen; every other tag opens OffersActivity.
				Activity.StartActivity(typeof(FavouritesActivity));
				Activity.OverridePendingTransition(Resource.Animation.anim_slide_in_to_left, Resource.Animation.anim_slide_out_from_left);
				return;
			}

			//move to offers page
			var intent = new Intent(Activity, typeof(OffersActivity));

			// A tag outside 1 to 3 adds no search type extra, so OffersActivity starts with only
			// its defaults.
			switch (tag)
			{
				case 1: //new offers
					intent.PutExtra(OffersActivity.INTENT_OFFER_SEARCH_TYPE, (int)Enums.OfferSearchType.NewOffers);
					break;
				case 2: //near offers
					intent.PutExtra(OffersActivity.INTENT_SEARCH_HINT, ElvaDexManager.GetSearchBarHintNearOffers());
					intent.PutExtra(OffersActivity.INTENT_OFFER_SEARCH_TYPE, (int)Enums.OfferSearchType.NearOffers);
					break;
				case 3: //suggested offers
					intent.PutExtra(OffersActivity.INTENT_OFFER_SEARCH_TYPE, (int)Enums.OfferSearchType.SugggestedOffers);
					break;
			}
			Activity.StartActivity(intent);
			Activity.OverridePendingTransition(Resource.Animation.anim_slide_in_to_left, Resource.Animation.anim_slide_out_from_left);
		}

		public override void OnActivityResult(int requestCode, int resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			// The detail screen can ask for an offer search by returning OK; missing extras fall
			// back to a text search with an empty parameter.
			if ((requestCode == REQUEST_OFFER_DETAIL) && (resultCode == (int)Result.Ok))
			{
				//get search type
				Enums.OfferSearchType searchType = Enums.OfferSearchType.SearchText;
				string searchParam = "";

				if (data.HasExtra(OffersActivity.INTENT_OFFER_SEARCH_TYPE))
				{
					searchType = (Enums.OfferSearchType) data.GetIntExtra(OffersActivity.INTENT_OFFER_SEARCH_TYPE, (int)Enums.OfferSearchType.SearchText);
				}

				if (data.HasExtra(OffersActivity.INTENT_SEARCH_PARAM))
				{
					searchParam = data.GetStringExtra(OffersActivity.INTENT_SEARCH_PARAM);
				}

				//move to offers page
				var intent = new Intent(Activity, typeof(OffersActivity));
				intent.PutExtra(OffersActivity.INTENT_OFFER_SEARCH_TYPE, (int)searchType);
				intent.PutExtra(OffersActivity.INTENT_SEARCH_PARAM, searchParam);
				Activity.StartActivity(intent);
				Activity.OverridePendingTransition(Resource.Animation.anim_slide_in_to_left, Resource.Animation.anim_slide_out_from_left);
			}
		}

		#endregion
	}

	/// <summary>
	/// Offer grid adapter
	/// </summary>
	public class OfferGridAdapter : BaseAdapter<ShortOfferModel>
	{
		/// <summary>
		/// Invoked with the grid object given to the constructor, the tapped offer and its
		/// position.
		/// </summary>
		public Action<object, ShortOfferModel, int> FavouriteChanged;
		private object GridViewObject;
		public List<ShortOfferModel> ItemList = new List<ShortOfferModel>();
		Context mContext;
		bool IsSmallOffer;

		public OfferGridAdapter(Context context, object gridViewObj, bool isSmallOffer)
			: base()
		{
			mContext = context;
			GridViewObject = gridViewObj;
			IsSmallOffer = isSmallOffer;
		}

		public override int Count
		{
			get
			{
				// A null ItemList counts as zero items rather than throwing.
				if (ItemList == null)
					return 0;
				return ItemList.Count;
			}
		}

		public override ShortOfferModel this[int position]
		{
			get { return ItemList[position]; }
		}

		public override Java.Lang.Object GetItem(int position)
		{
			// Returns null to the Java side; the typed indexer is the way to read an item.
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
			ItemList.Insert(index, item);
		}

		/// <summary>
		/// Reuses convertView when given, so each call must reset every field it shows.
		/// IsSmallOffer picks the layout and skips the banner, address, category and heart fields.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var view = convertView;
			if (view == null) // no view to re-use, create new
				view = LayoutInflater.FromContext(mContext).Inflate((IsSmallOffer) ? Resource.Layout.cell_offers_small : Resource.Layout.cell_offers, null);

			var itemData = ItemList[position];
			var ivBkgnd = view.FindViewById<ImageView>(Resource.Id.iv_offers_cell_logo);
			var tvTitle = view.FindViewById<TextView>(Resource.Id.tv_offers_cell_title);
			var tvMerchantName = view.FindViewById<TextView>(Resource.Id.tv_offers_cell_merchant_name);

			//set image to details
			BitmapHelper.SetImageUrl(ivBkgnd, Constants.BASEURL_LOGO_IMAGE + itemData.IconImageUrl);
			tvTitle.Text = itemData.OfferName;
			tvMerchantName.Text = itemData.MerchantName;

			//set for big offer
			if (!IsSmallOffer)
			{
				var ivBigBkgnd = view.FindViewById<ImageView>(Resource.Id.iv_offers_cell_offer);
				var tvMerchantLocationName = view.FindViewById<TextView>(Resource.Id.tv_offers_cell_merchant_location_name);
				var tvAddress = view.FindViewById<TextView>(Resource.Id.tv_offers_cell_address);
				var tvCategory = view.FindViewById<TextView>(Resource.Id.tv_offers_cell_category);
				var lvFavourite = view.FindViewById(Resource.Id.lv_offers_favourite);
				var ivFavourite = view.FindViewById<ImageView>(Resource.Id.iv_offers_favourite);

				//set image to details
				BitmapHelper.SetImageUrl(ivBigBkgnd, Constants.BASEURL_BANNER_IMAGE + itemData.BannerImageUrl);
				tvMerchantLocationName.Text = itemData.LocationName;
				tvAddress.Text = itemData.Address;
				tvCategory.Text = ElvaDexManager.GetTitle(itemData.Category, true);

				// Any Favourited value other than true shows the gray heart.
				ivFavourite.SetImageResource(itemData.Favourited == true 
				                             ? Resource.Drawable.icon_heart_red 
				                             : Resource.Drawable.icon_heart_gray);

				//pass over index to favourite tag
				lvFavourite.Tag = position;

				//toggle favourite event
				if (!lvFavourite.HasOnClickListeners)
				{
					lvFavourite.Click += delegate(object sender, EventArgs e)
					{
						int itemPos = (int)(sender as View).Tag;
						if (FavouriteChanged != null)
						{
							FavouriteChanged.Invoke(GridViewObject, ItemList[itemPos], itemPos);
						}
					};
				}
			}
			return view;
		}
	}

	/// <summary>
	/// Big offer fragment
	/// </summary>
	public class BigOfferFragment : Android.Support.V4.App.Fragment
	{
		public Action<ShortOfferModel> Clicked;

		#region Variables
		ShortOfferModel OfferData;
		ImageView ivBkgnd;
		TextView tvTitle;
		TextView tvMerchantName;
		#endregion

		#region Constructors
		/// <summary>
		/// Parameterless constructor the framework uses when recreating the fragment; the offer
		/// then comes from Arguments.
		/// </summary>
		public BigOfferFragment()
		{
		}

		/// <summary>
		/// The offer is also kept in the fragment's arguments, so a fragment the system recreates
		/// reads it back in OnViewCreated.
		/// </summary>
		public BigOfferFragment(ShortOfferModel offerData)
		{
			// The offer is stored as JSON in Arguments, which the framework keeps when it
			// recreates the fragment.
			OfferData = offerData;			
			Arguments = new Bundle();
			Arguments.PutString("OfferData", JsonConvert.SerializeObject(offerData));
		}
		#endregion

		#region Activity Overrides
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.cell_offers_featured, container, false);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			// Uses the in-memory offer when present, otherwise the JSON kept in Arguments.
			OfferData = OfferData ?? JsonConvert.DeserializeObject<ShortOfferModel>(Arguments.GetString("OfferData"));

			//init controls
			ivBkgnd = view.FindViewById<ImageView>(Resource.Id.iv_offers_cell_offer);
			tvTitle = view.FindViewById<TextView>(Resource.Id.tv_offers_cell_title);
			tvMerchantName = view.FindViewById<TextView>(Resource.Id.tv_offers_cell_merchant_name);

			//card clicked
			view.FindViewById(Resource.Id.rv_offers_cell_outer).Click += (object sender, EventArgs e) =>
			{
				// Clicked is set only by the creator; when it is null, a tap does nothing.
				if (Clicked != null)
				{
					Clicked.Invoke(OfferData);
				}
			};

			Initialize();
		}
		#endregion

		#region Functions
		/// <summary>
		/// Initialize the page
		/// </summary>
		void Initialize()
		{
			//set image
			BitmapHelper.SetImageUrl(ivBkgnd, Constants.BASEURL_BANNER_IMAGE + OfferData.BannerImageUrl);

			//set texts
			tvTitle.Text = OfferData.OfferName;
			tvMerchantName.Text = OfferData.MerchantName;

			//set shadow
			tvTitle.SetShadowLayer(ResourceHelper.DpToPx(this, 2), 0, 0, Color.Black);
			tvMerchantName.SetShadowLayer(ResourceHelper.DpToPx(this, 2), 0, 0, Color.Black);
		}
		#endregion
	}
}
