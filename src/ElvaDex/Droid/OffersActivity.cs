/*
 * Shows offers of one search kind (latest, near, suggested, category or text search) as a looping
 * featured carousel, a list that grows page by page, and a map pane that slides over them.
 * OnCreate binds views and handlers and then starts both Initialize and the async map load.
 * Initialize calls DownloadOffers, which fills FilteredOfferList from ElvaDexManager and hands off
 * to RefreshControls, and to RefreshMapCamera when the map is showing. FilteredOfferList is the
 * state everything shares: list taps, scroll paging, map markers (each marker's title is a list
 * index) and the callout all index into it. Results from the category and detail screens rewrite
 * the search settings and run Initialize again.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Support.V4.View;
using Android.Util;
using Android.Widget;
using Android.Views;
using Android.Support.V4.Content;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using ClubWebApi;
using Android.Support.V4.Widget;
using Android.Graphics;
using Android.Views.InputMethods;
using Android.Text;
using Android.Animation;
using System.Threading.Tasks;
using Creuna.MonoDroid.PageHelper;
using ElvaDex;

namespace ElvaDex.Droid
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.KeyboardHidden, WindowSoftInputMode = SoftInput.StateAlwaysHidden)]
    public class OffersActivity : AppCompatActivity, IOnMapReadyCallback, GoogleMap.IOnMarkerClickListener
    {
        /// <summary>
        /// Extra keys for the starting intent, also read back from result intents in
        /// OnActivityResult.
        /// </summary>
        public static readonly string INTENT_SEARCH_HINT = "intent_search_int";
        public static readonly string INTENT_OFFER_SEARCH_TYPE = "intent_offer_search_type";
        public static readonly string INTENT_SEARCH_PARAM = "intent_search_param";
        /// <summary>
        /// Empty means Initialize shows ElvaDexManager's default hint instead.
        /// </summary>
        private string SearchHint = "";
        /// <summary>
        /// Left at the enum's default value when the intent carries no type extra.
        /// </summary>
        private Enums.OfferSearchType OfferSearchType;
        /// <summary>
        /// For Category this holds a category number that RefreshControls parses as an int; for
        /// SearchText it is the search text.
        /// </summary>
        private String SearchParam = "";
        private readonly int REQUEST_CATEGORY = 100;
        private readonly int REQUEST_OFFER_DETAIL = 101;
        /// <summary>
        /// The list on screen, taken as returned from one of ElvaDexManager's lists for the current
        /// search type; null until the first successful download.
        /// </summary>
        private List<ShortOfferModel> _filteredOfferList;

        private List<ShortOfferModel> FilteredOfferList
        {
            get
            {
                return _filteredOfferList;
            }
            set
            {
                _filteredOfferList = value;
            }
        }

        /// <summary>
        /// The featured list is owned by ElvaDexManager and is read live, so it reflects
        /// whatever DownloadFeaturedOffers last stored.
        /// </summary>
        private List<ShortOfferModel> FeaturedOfferList
        {
            get
            {
                return ElvaDexManager.FeaturedCarouselList;
            }
        }

        // List
        private View lvContentPane;
        private SwipeRefreshLayout srlOffers;
        private CustomScrollView scrollView;
        private View rvSearchBar;
        private EditText evSearch;
        private View lvSearchBarCancel;
        private TextView tvSearchBarCancel;
        private View rvFeatured;
        private PageIndicator pageIndicator;
        private ViewPager vpFeatured;
        private ViewPagerAdapter<BigOfferFragment> adtFeatured;
        private TextView tvSectionTitle1;
        private TextView tvSectionTitle2;
        private TextView tvSectionCount1;
        private TextView tvSectionCount2;
        private ListView listviewOffers;
        private OfferListAdapter adtOffers;
        // Map
        private View lvMapPane;
        private MapView mapView;
        private CalloutView calloutView;
        private GoogleMap mGoogleMap;
        /// <summary>
        /// Latch that lets the scroll handler add only one page each time the view enters the
        /// near-bottom zone; it is cleared once the view scrolls back out.
        /// </summary>
        private Boolean IsAddingPage = false;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, so its handler below moves
        /// the slide onto the UI thread.
        /// </summary>
        private System.Timers.Timer AutoSlideTimer = new System.Timers.Timer(Constants.AUTO_SLIDE_INTERVAL);
        /// <summary>
        /// Cleared by every download and set when the camera is fitted, so ShowMapPane only refits
        /// the map when the list changed since the last fit.
        /// </summary>
        private Boolean IsRefreshedMapCamera = false;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_offers);

            // Each extra is applied only if present, so missing extras keep the field defaults.
            if (Intent.HasExtra(INTENT_SEARCH_HINT))
            {
                SearchHint = Intent.GetStringExtra(INTENT_SEARCH_HINT);
            }
            if (Intent.HasExtra(INTENT_OFFER_SEARCH_TYPE))
            {
                OfferSearchType = (Enums.OfferSearchType)Intent.GetIntExtra(INTENT_OFFER_SEARCH_TYPE, (int)Enums.OfferSearchType.Latest);
            }
            if (Intent.HasExtra(INTENT_SEARCH_PARAM))
            {
                SearchParam = Intent.GetStringExtra(INTENT_SEARCH_PARAM);
            }

            // List
            lvContentPane = FindViewById(Resource.Id.lvContentPane);

            srlOffers = FindViewById<SwipeRefreshLayout>(Resource.Id.srlOffers);
            srlOffers.SetColorSchemeResources(Android.Resource.Color.HoloBlueBright, Android.Resource.Color.HoloGreenLight, Android.Resource.Color.HoloOrangeLight, Android.Resource.Color.HoloRedLight);
            // The pull spinner is hidden at once because DownloadOffers(true) shows its own
            // "Refreshing..." dialog.
            srlOffers.Refresh += async (object sender, EventArgs e) =>
            {
                KeyboardHelper.HideKeyboard(this);
                srlOffers.Refreshing = false;
                await DownloadOffers(true);
            };

            scrollView = FindViewById<CustomScrollView>(Resource.Id.svContent);
            // Infinite paging: the list sits inside the scroll view, so the scroll position, not
            // the ListView, decides when more rows are shown.
            scrollView.ViewTreeObserver.ScrollChanged += (object sender, EventArgs e) =>
            {
                if (FilteredOfferList == null || FilteredOfferList.Count == 0)
                {
                    return;
                }
                // True when the bottom of the viewport is within 100dp of the end of the scroll
                // content.
                if (scrollView.ScrollY + scrollView.Height >= scrollView.GetChildAt(0).Height - ResourceHelper.DpToPx(this, 100))
                {
                    int previousCount = adtOffers.DisplayCount;
                    if (!IsAddingPage)
                    {
                        // With a page size of 20 and 45 offers, DisplayCount goes 20, 40, then 45
                        // and then stays capped at the list size.
                        adtOffers.DisplayCount += Constants.PAGE_SIZE;
                        adtOffers.DisplayCount = System.Math.Min(adtOffers.DisplayCount, FilteredOfferList.Count);
                    }
                    IsAddingPage = true;
                    // Skipped when nothing was added, such as when the whole list is already
                    // shown.
                    if (previousCount < adtOffers.DisplayCount)
                    {
                        adtOffers.NotifyDataSetChanged();
                        // The ListView is sized to 112dp per displayed row so the outer scroll
                        // view can show all rows; 40 rows give 4480dp.
                        ResourceHelper.SetHeightByDP(listviewOffers, 112 * adtOffers.DisplayCount, true);
                    }
                }
                else
                {
                    IsAddingPage = false;
                }
            };

            rvSearchBar = FindViewById(Resource.Id.rvSearchBar);
            evSearch = FindViewById<EditText>(Resource.Id.evSearch);
            lvSearchBarCancel = FindViewById(Resource.Id.lvSearchBarCancel);
            tvSearchBarCancel = FindViewById<TextView>(Resource.Id.tvSearchBarCancel);
            tvSectionTitle1 = FindViewById<TextView>(Resource.Id.tvSectionTitle1);
            tvSectionTitle2 = FindViewById<TextView>(Resource.Id.tvSectionTitle2);
            tvSectionCount1 = FindViewById<TextView>(Resource.Id.tvSectionCount1);
            tvSectionCount2 = FindViewById<TextView>(Resource.Id.tvSectionCount2);

            // Map
            lvMapPane = FindViewById(Resource.Id.lvMapPane);
            mapView = FindViewById<MapView>(Resource.Id.mapView);
            mapView.OnCreate(savedInstanceState);
            calloutView = FindViewById<CalloutView>(Resource.Id.calloutView);
            calloutView.InitView();
            calloutView.Click += (object sender, EventArgs e) =>
            {
                calloutView.Hide();
                OpenOfferDetail(calloutView.OfferData);
            };

            // Featured
            rvFeatured = FindViewById(Resource.Id.rvFeatured);
            pageIndicator = FindViewById<PageIndicator>(Resource.Id.pageIndicator);
            vpFeatured = FindViewById<ViewPager>(Resource.Id.vpFeatured);
            adtFeatured = new ViewPagerAdapter<BigOfferFragment>(SupportFragmentManager);
            this.vpFeatured.Adapter = adtFeatured;
            // Maps the page index to a dot, treating the first and last pages as wrap-around
            // pages. With 6 pages and 4 dots: page 0 gives dot 3, page 5 gives dot 0, and pages 1
            // to 4 give dots 0 to 3.
            vpFeatured.PageSelected += (object sender, ViewPager.PageSelectedEventArgs e) =>
            {
                if (pageIndicator.DotCount > 1)
                {
                    int i = vpFeatured.CurrentItem;
                    int activeDot = 0;
                    if (i == 0)
                    {
                        activeDot = pageIndicator.DotCount - 1;
                    }
                    else if (i == FeaturedOfferList.Count - 1)
                    {
                        activeDot = 0;
                    }
                    else
                    {
                        activeDot = i - 1;
                    }
                    if (activeDot != pageIndicator.ActiveDot)
                    {
                        pageIndicator.ActiveDot = activeDot;
                    }
                }
            };
            // Pull-to-refresh is disabled while the carousel is being dragged so a horizontal
            // swipe cannot start a refresh.
            vpFeatured.PageScrollStateChanged += (object sender, ViewPager.PageScrollStateChangedEventArgs e) =>
            {
                srlOffers.Enabled = (e.State != ViewPager.ScrollStateDragging);
                if (e.State == ViewPager.ScrollStateIdle)
                {
                    srlOffers.Enabled = true;
                    // Looping: on idle, page 0 jumps without animation to Count - 2 and the last
                    // page jumps to page 1. With 6 pages, 0 becomes 4 and 5 becomes 1.
                    if (vpFeatured.CurrentItem == 0)
                    {
                        vpFeatured.SetCurrentItem(adtFeatured.Count - 2, false);
                    }
                    else if (vpFeatured.CurrentItem == adtFeatured.Count - 1)
                    {
                        vpFeatured.SetCurrentItem(1, false);
                    }
                    // Auto-slide resumes after every settled scroll and pauses while the user
                    // drags.
                    AutoSlideTimer.Start();
                }
                else if (e.State == ViewPager.ScrollStateDragging)
                {
                    srlOffers.Enabled = false;
                    AutoSlideTimer.Stop();
                }
            };
            listviewOffers = FindViewById<ListView>(Resource.Id.listviewOffers);
            adtOffers = new OfferListAdapter(this);
            listviewOffers.Adapter = adtOffers;
            adtOffers.FavouriteChanged += async (ShortOfferModel offerData, int position) =>
            {
                // The toggle is awaited before the redraw so the row shows the new favourite
                // state.
                await ElvaDexManager.ToggleFavourite(offerData);
                adtOffers.NotifyDataSetChanged();
            };
            adtOffers.ListItem_Selected += (int position) =>
            {
                // The adapter is given FilteredOfferList in RefreshControls, so its positions
                // index this same list.
                OpenOfferDetail(FilteredOfferList[position]);
            };

            this.FindViewById(Resource.Id.lvNavBack).Click += delegate
            {
                OnBackPressed();
            };
            this.FindViewById(Resource.Id.lvNavCategory).Click += delegate
            {
                Intent intent = new Intent(this, typeof(CategoryActivity));
                intent.PutExtra(CategoryActivity.INTENT_SUBCATEGORIES, false);
                // Started for a result; OnActivityResult handles REQUEST_CATEGORY by reloading
                // with the chosen category.
                this.StartActivityForResult(intent, REQUEST_CATEGORY);
                this.OverridePendingTransition(Resource.Animation.animation_fade_slide_in_down, Resource.Animation.animation_hold);
            };
            evSearch.TextChanged += (object sender, TextChangedEventArgs e) =>
            {
                string searchText = evSearch.Text;
                // The clear icon is shown only while there is text; the separate cancel text is
                // only ever shown here and is hidden by its own click or by Initialize.
                lvSearchBarCancel.Visibility = !string.IsNullOrEmpty(searchText) ? ViewStates.Visible : ViewStates.Gone;
                if (!string.IsNullOrEmpty(searchText))
                {
                    tvSearchBarCancel.Visibility = ViewStates.Visible;
                }
            };
            evSearch.EditorAction += delegate (object sender, TextView.EditorActionEventArgs e)
            {
                if (e.ActionId == Android.Views.InputMethods.ImeAction.Search)
                {
                    // Only the keyboard's search action runs a search, using the trimmed text;
                    // typing alone does not.
                    SearchText(evSearch.Text.Trim());
                }
            };
            tvSearchBarCancel.Click += delegate {
                // Clears the field and dismisses the keyboard without searching again, so the
                // current list stays.
                evSearch.Text = "";
                KeyboardHelper.HideKeyboard(evSearch);
                tvSearchBarCancel.Visibility = ViewStates.Gone;
            };
            lvSearchBarCancel.Click += delegate
            {
                // Unlike the cancel text, this keeps focus in the field for more typing.
                evSearch.Text = "";
                evSearch.RequestFocus();
            };
            this.FindViewById(Resource.Id.tvListViewMode).Click += delegate
            {
                // This control opens the map pane and tvMapViewMode below closes it.
                ShowMapPane(true);
            };
            // Map
            this.FindViewById(Resource.Id.tvMapViewMode).Click += delegate
            {
                ShowMapPane(false);
            };

            // Initialize sets the same dot spacing and drawable again before each load.
            pageIndicator.DotSpacing = ResourceHelper.DpToPx(this, 8);
            pageIndicator.DotDrawable = ContextCompat.GetDrawable(this, Resource.Drawable.dot_normal);
            AutoSlideTimer.Elapsed += delegate
            {
                // Elapsed runs off the UI thread, and view changes must be made on it.
                RunOnUiThread(() =>
                {
                    AutoSlide();
                });
            };

            // Initialize is async void and returns at its first await, so GetMapAsync starts at
            // once; either can finish first, which is why every map method checks mGoogleMap.
            Initialize();
            mapView.GetMapAsync(this);
        }

        /// <summary>
        /// Switches the screen to a text search and reloads without the refresh flag;
        /// DownloadOffers still fetches for SearchText and shows "Searching...". If that download
        /// returns early (offline or failed), the check below sees the previous list.
        /// </summary>
        private async void SearchText(String searchText)
        {
            OfferSearchType = Enums.OfferSearchType.SearchText;
            SearchParam = searchText;
            await DownloadOffers(false);
            if (FilteredOfferList == null || FilteredOfferList.Count == 0)
            {
                OpenNoSearchResultScreen(searchText);
            }
        }

        private void OpenNoSearchResultScreen(String searchText)
        {
            // The search text is passed through a static field on the target activity instead of
            // an intent extra.
            NoSearchResultActivity.SearchText = searchText;
            StartActivity(typeof(NoSearchResultActivity));
            this.OverridePendingTransition(Resource.Animation.animation_fade_slide_in_down, Resource.Animation.animation_hold);
        }

        public override void OnBackPressed()
        {
            // Finishes directly so the slide-out-down animation pairs with the slide-in-down used
            // when screens open from here.
            this.Finish();
            this.OverridePendingTransition(Resource.Animation.animation_hold, Resource.Animation.animation_slide_out_down);
        }

        protected override void OnResume()
        {
            base.OnResume();

            mapView.OnResume();

            // The timer only runs when there is more than one dot, matching RefreshControls.
            if (pageIndicator.DotCount > 1)
            {
                AutoSlideTimer.Start();
            }
        }

        protected override void OnPause()
        {
            // Stopped before the pause so no slide is posted while the screen is hidden.
            AutoSlideTimer.Stop();
            base.OnPause();

            // MapView needs each lifecycle call forwarded from the host activity, as in these
            // overrides.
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

        private async void Initialize()
        {
            // The content stays hidden until RefreshControls has filled it, so a stale or empty
            // layout is not shown during the first load.
            lvContentPane.Visibility = ViewStates.Invisible;

            evSearch.Hint = string.IsNullOrEmpty(SearchHint) ? ElvaDexManager.GetSearchBarHintDefault() : SearchHint;
            // The search box shows the search text only for text searches; other search types
            // start with an empty box.
            evSearch.Text = OfferSearchType == Enums.OfferSearchType.SearchText ? SearchParam : "";
            tvSearchBarCancel.Visibility = string.IsNullOrEmpty(evSearch.Text) ? ViewStates.Gone : ViewStates.Visible;

            // Featured
            pageIndicator.DotCount = 0;
            pageIndicator.DotDrawable = ContextCompat.GetDrawable(this, Resource.Drawable.dot_normal);
            pageIndicator.DotSpacing = ResourceHelper.DpToPx(this, 8);

            // Always a full refresh, so featured and list data are fetched again after a category
            // or detail result too.
            await DownloadOffers(true);

            // An empty text-search result opens the no-result screen, the same as SearchText.
            if (OfferSearchType == Enums.OfferSearchType.SearchText)
            {
                if (FilteredOfferList == null || FilteredOfferList.Count == 0)
                {
                    OpenNoSearchResultScreen(SearchParam);
                }
            }
        }

        private async Task DownloadOffers(Boolean refreshing)
        {
            // When offline the alert is shown and nothing else changes, leaving the old list,
            // scroll position and timer state.
            Boolean isOnline = await ElvaDexManager.IsOnline();
            if (!isOnline)
            {
                DialogsHelper.Alert(Constants.MESSAGE_OFFLINE, "ElvaDex");
                return;
            }

            // Scrolling to the top and stopping the timer happen before the fetch; RefreshControls
            // restarts the timer when there are enough dots.
            scrollView.ScrollY = 0;
            AutoSlideTimer.Stop();
            IsRefreshedMapCamera = false;

            // A loading dialog appears on refresh and for category or text searches; other types
            // without refresh read cached lists and show none.
            if (refreshing || OfferSearchType == Enums.OfferSearchType.Category || OfferSearchType == Enums.OfferSearchType.SearchText)
            {
                DialogsHelper.ShowLoading(refreshing ? "Refreshing..." : "Searching...");
            }
            try
            {
                // Featured offers are fetched only while the loading dialog is up, which by the
                // check above is a refresh or a category or text search.
                if (DialogsHelper.IsLoading) await ElvaDexManager.DownloadFeaturedOffers();
                switch (OfferSearchType)
                {
                    case Enums.OfferSearchType.Latest:
                        // Latest, Near and Suggested download only on refresh and otherwise reuse
                        // the list ElvaDexManager already holds.
                        if (refreshing) await ElvaDexManager.DownloadNewOffers(false);
                        FilteredOfferList = ElvaDexManager.NewOfferList;
                        break;
                    case Enums.OfferSearchType.Near:
                        if (refreshing) await ElvaDexManager.DownloadNearOffers(false);
                        FilteredOfferList = ElvaDexManager.NearOfferList;
                        break;
                    case Enums.OfferSearchType.Suggested:
                        if (refreshing) await ElvaDexManager.DownloadSuggestedOffers();
                        FilteredOfferList = ElvaDexManager.SuggestedOfferList;
                        break;
                    case Enums.OfferSearchType.Category:
                        // Category and SearchText always download, differing only in the second
                        // argument to DownloadAllOffers.
                        await ElvaDexManager.DownloadAllOffers(SearchParam, true);
                        FilteredOfferList = ElvaDexManager.AllOfferList;
                        break;
                    case Enums.OfferSearchType.SearchText:
                        await ElvaDexManager.DownloadAllOffers(SearchParam, false);
                        FilteredOfferList = ElvaDexManager.AllOfferList;
                        break;
                }

                DialogsHelper.HideLoading();
            }
            catch
            {
                DialogsHelper.HideLoading();
                DialogsHelper.Alert(Constants.MESSAGE_NETWORK_ERROR, "ElvaDex");
                return;
            }

            RefreshControls();

            // The map is only refitted now if it is showing; otherwise the cleared flag makes
            // ShowMapPane refit it when opened.
            if (lvMapPane.Visibility == ViewStates.Visible)
            {
                RefreshMapCamera();
            }
        }

        // Offers
        private void RefreshControls()
        {
            // At most 4 dots: 7 featured offers give 4 dots, 1 offer gives 1 dot, and null gives
            // 0.
            pageIndicator.DotCount = Math.Min(4, FeaturedOfferList == null ? 0 : FeaturedOfferList.Count);
            if (FeaturedOfferList != null)
            {
                // The carousel is rebuilt from scratch with one fragment per featured offer, each
                // opening the detail screen when tapped.
                adtFeatured.Clear();
                foreach (ShortOfferModel data in FeaturedOfferList)
                {
                    BigOfferFragment fragment = new BigOfferFragment(data);
                    fragment.Clicked += delegate (ShortOfferModel offerData)
                    {
                        OpenOfferDetail(offerData);
                    };
                    adtFeatured.Add(fragment);
                }
                adtFeatured.NotifyDataSetChanged();
                // With two or more dots the pager starts on page 1, the first non-wrap page in the
                // PageSelected mapping, and auto-slide starts; a single offer gets neither.
                if (pageIndicator.DotCount > 1)
                {
                    vpFeatured.SetCurrentItem(1, false);
                    AutoSlideTimer.Start();
                }
            }

            switch (OfferSearchType)
            {
                case Enums.OfferSearchType.Latest:
                    tvSectionTitle1.Text = "New Offers";
                    break;
                case Enums.OfferSearchType.Near:
                    tvSectionTitle1.Text = "Offers Near You";
                    break;
                case Enums.OfferSearchType.Suggested:
                    tvSectionTitle1.Text = "Suggested Offers for You";
                    break;
                case Enums.OfferSearchType.Category:
                    // SearchParam is parsed as the category number, falling back to 0 when it is
                    // not a number.
                    tvSectionTitle1.Text = ElvaDexManager.GetTitle((Enums.CategoryType)StringHelper.ToInt(SearchParam, 0), false);
                    break;
                case Enums.OfferSearchType.SearchText:
                    // An empty text search is titled "All Offers".
                    tvSectionTitle1.Text = !string.IsNullOrEmpty(SearchParam) ? String.Format("Searched Offers with \"{0}\"", SearchParam) : "All Offers";
                    break;
            }
            tvSectionCount1.Text = String.Format("({0})", FilteredOfferList == null ? 0 : FilteredOfferList.Count);
            // The second title and count always mirror the first pair.
            tvSectionTitle2.Text = tvSectionTitle1.Text;
            tvSectionCount2.Text = tvSectionCount1.Text;

            // Only the first page is shown after each load; the scroll handler adds more.
            // DisplayCount is set before ItemList, and one redraw follows both.
            adtOffers.DisplayCount = Math.Min(Constants.PAGE_SIZE, FilteredOfferList == null ? 0 : FilteredOfferList.Count);
            ResourceHelper.SetHeightByDP(listviewOffers, 112 * adtOffers.DisplayCount, true);
            adtOffers.ItemList = FilteredOfferList;
            adtOffers.NotifyDataSetChanged();

            // Reveals the pane that Initialize hid, once it is filled.
            if (lvContentPane.Visibility != ViewStates.Visible)
            {
                lvContentPane.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Called once GetMapAsync has a map; until then mGoogleMap stays null and the map methods
        /// return early.
        /// </summary>
        public void OnMapReady(GoogleMap googleMap)
        {
            if (googleMap == null)
            {
                return;
            }
            mGoogleMap = googleMap;

            googleMap.UiSettings.ZoomControlsEnabled = false;
            googleMap.UiSettings.CompassEnabled = false;
            googleMap.UiSettings.MyLocationButtonEnabled = false;
            googleMap.UiSettings.MapToolbarEnabled = false;
            googleMap.MyLocationEnabled = false;
            // The callout is placed from a marker's screen position at tap time, so any camera
            // move hides it instead of leaving it misplaced.
            googleMap.CameraChange += new EventHandler<GoogleMap.CameraChangeEventArgs>(delegate
            {
                calloutView.Hide();
            });
            // Marker taps go to OnMarkerClick on this activity.
            googleMap.SetOnMarkerClickListener(this);
        }

        private void RefreshMapCamera()
        {
            // Until the map is ready there is nothing to move; the flag stays clear so the next
            // showing of the map refreshes it.
            if (mGoogleMap == null)
            {
                return;
            }
            // Markers are rebuilt here, so each camera fit also shows markers for the current
            // list.
            IsRefreshedMapCamera = true;
            RefreshMapMarkers();
            RefreshMapOverlay();

            LatLngBounds.Builder builder = new LatLngBounds.Builder();
            // With two or more offers the camera fits every offer that has coordinates, with 50
            // pixels of padding.
            if (FilteredOfferList != null && FilteredOfferList.Count > 1)
            {
                for (int i = 0; i < FilteredOfferList.Count; i++)
                {
                    ShortOfferModel data = FilteredOfferList[i];
                    if ((data.Lat != null) && (data.Lng != null))
                    {
                        builder.Include(new LatLng(data.Latitude, data.Longitude));
                    }
                }
                try
                {
                    CameraUpdate cu = CameraUpdateFactory.NewLatLngBounds(builder.Build(), 50);
                    mGoogleMap.AnimateCamera(cu);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            else
            {
                // With zero or one offer the camera centres on that offer, or else on the saved
                // search location, and if neither exists it does not move.
                LatLng centerLatLng = null;
                if (FilteredOfferList != null && FilteredOfferList.Count == 1 && FilteredOfferList[0].Lat != null && FilteredOfferList[0].Lng != null)
                {
                    centerLatLng = new LatLng(FilteredOfferList[0].Latitude, FilteredOfferList[0].Longitude);
                }
                else if (AppSetting.SearchLat != null)
                {
                    centerLatLng = new LatLng((double)AppSetting.SearchLat, (double)AppSetting.SearchLng);
                }
                // Radius in metres: a radius of 5 in kilometres gives 5 * 1000 = 5000; in miles it
                // is also multiplied by MILE_TO_KILOMETER.
                double radius_m = AppSetting.Radius * 1000f * (AppSetting.DistanceUnit == Enums.DistanceUnit.Miles ? Constants.MILE_TO_KILOMETER : 1);
                if (centerLatLng != null)
                {
                    builder.Include(centerLatLng);
                    // The bounds hold the centre plus the two points MapHelper.GetFromDistance
                    // returns for 90 and -90 at the radius, fitted with no padding.
                    builder.Include(MapHelper.GetFromDistance(centerLatLng, 90, radius_m));
                    builder.Include(MapHelper.GetFromDistance(centerLatLng, -90, radius_m));
                    CameraUpdate cu = CameraUpdateFactory.NewLatLngBounds(builder.Build(), 0);
                    mGoogleMap.AnimateCamera(cu);
                }
            }
        }

        /// <summary>
        /// Always returns true, so the map's default marker handling (camera move and info window)
        /// does not run and only the custom callout appears.
        /// </summary>
        public bool OnMarkerClick(Marker marker)
        {
            if (FilteredOfferList == null)
            {
                return true;
            }

            String markerTitle = marker.Title;
            if (!string.IsNullOrEmpty(markerTitle))
            {
                // Marker titles hold the offer's list index as text; an unreadable title gives -1,
                // and the range check drops indexes outside the current list.
                int offerDataIndex = StringHelper.ToInt(markerTitle, -1);
                if (offerDataIndex >= 0 && offerDataIndex < FilteredOfferList.Count)
                {
                    ShortOfferModel offerData = FilteredOfferList[offerDataIndex];

                    RelativeLayout.LayoutParams calloutParams = (RelativeLayout.LayoutParams)calloutView.LayoutParameters;
                    Point offerLocation = mGoogleMap.Projection.ToScreenLocation(marker.Position);
                    // Only the vertical position is set: the callout's top margin is placed 44dp
                    // above the marker's screen Y.
                    calloutParams.TopMargin = offerLocation.Y - ResourceHelper.DpToPx(this, 44);
                    calloutView.LayoutParameters = calloutParams;

                    calloutView.Show(offerData);
                }
            }
            return true;
        }

        private void RefreshMapMarkers()
        {
            if (mGoogleMap == null)
            {
                return;
            }
            // All markers are removed first, so a null list leaves the map empty.
            mGoogleMap.Clear();
            if (FilteredOfferList == null)
            {
                return;
            }

            AddMapMakers(0, FilteredOfferList.Count);
        }

        private void AddMapMakers(int start, int count)
        {
            if (mGoogleMap == null)
            {
                return;
            }
            if (FilteredOfferList == null)
            {
                return;
            }
            BitmapDescriptor icn_map_pin = BitmapDescriptorFactory.FromResource(Resource.Drawable.icn_map_pin);
            // Reads FilteredOfferList[start] through FilteredOfferList[start + count - 1];
            // RefreshMapMarkers passes the whole list.
            for (int i = start; i < start + count; i++)
            {
                ShortOfferModel data = FilteredOfferList[i];
                if ((data.Lat != null) && (data.Lng != null))
                {
                    MarkerOptions marker = new MarkerOptions();
                    // The title is the index in FilteredOfferList, which OnMarkerClick parses
                    // back; offers without coordinates get no marker, but the other markers keep
                    // their list indexes.
                    marker.SetTitle("" + i);
                    marker.SetPosition(new LatLng(data.Latitude, data.Longitude));
                    marker.SetIcon(icn_map_pin);
                    // The icon is centred horizontally and anchored 33/43 (about 0.77) of its
                    // height down from the top.
                    marker.Anchor(0.5f, (float)33 / 43);
                    mGoogleMap.AddMarker(marker);
                }
            }
        }

        private void RefreshMapOverlay()
        {
        }

        /// <summary>
        /// Moves one page forward with animation; the pager's idle handler then jumps off a wrap
        /// page to keep the loop going.
        /// </summary>
        private void AutoSlide()
        {
            if (pageIndicator == null || vpFeatured == null)
            {
                return;
            }
            if (pageIndicator.DotCount > 0)
            {
                vpFeatured.SetCurrentItem(vpFeatured.CurrentItem + 1, true);
            }
        }

        private void OpenOfferDetail(ShortOfferModel offerData)
        {
            // The offer is passed through a static field on the detail activity; a result from it
            // can change the search in OnActivityResult.
            OfferDetailActivity.ShortOfferData = offerData;
            this.StartActivityForResult(typeof(OfferDetailActivity), REQUEST_OFFER_DETAIL);
            this.OverridePendingTransition(Resource.Animation.animation_fade_slide_in_up, Resource.Animation.animation_fade_slide_out_up);
        }

        /// <summary>
        /// Showing locks the list's scrolling at the top and slides the map up over the carousel;
        /// hiding slides it back and unlocks scrolling at the end.
        /// </summary>
        private void ShowMapPane(Boolean show)
        {
            if (show)
            {
                scrollView.ScrollEnabled = false;
                scrollView.ScrollY = 0;
                lvMapPane.Visibility = ViewStates.Visible;
            }
            // With no carousel dots nothing is animated: hiding happens at once, and showing just
            // leaves the pane visible without calling RefreshMapCamera here.
            if (pageIndicator.DotCount == 0)
            {
                if (!show)
                {
                    lvMapPane.Visibility = ViewStates.Gone;
                    scrollView.ScrollEnabled = true;
                }
                return;
            }
            RelativeLayout.LayoutParams mapParams = (RelativeLayout.LayoutParams)lvMapPane.LayoutParameters;
            // The slide distance is 154dp when the carousel is visible and 0 otherwise.
            int offset = rvFeatured.Visibility == ViewStates.Visible ? ResourceHelper.DpToPx(this, 154) : 0;
            // The top margin animates up by the offset when showing and down when hiding, over 300
            // ms.
            ValueAnimator animator = ValueAnimator.OfInt(mapParams.TopMargin, mapParams.TopMargin + offset * (show ? -1 : 1));
            animator.SetDuration(300);
            animator.Update += (object sender, ValueAnimator.AnimatorUpdateEventArgs e) =>
            {
                mapParams.TopMargin = (int)e.Animation.AnimatedValue;
                lvMapPane.LayoutParameters = mapParams;
            };
            animator.AnimationEnd += (Object sender, EventArgs e) =>
            {
                // At the end, the margin is snapped to 60dp when shown and 60dp plus the offset
                // when hidden. Any rounding during the animation is discarded.
                mapParams.TopMargin = ResourceHelper.DpToPx(this, 60) + (show ? 0 : offset);
                lvMapPane.LayoutParameters = mapParams;
                if (show)
                {
                    if (!IsRefreshedMapCamera)
                    {
                        // Posted to the pane so the fit runs after this layout pass, and only when
                        // the list changed since the last fit.
                        lvMapPane.Post(() =>
                        {
                            RefreshMapCamera();
                        });
                    }
                }
                else
                {
                    // The pane is hidden and scrolling is restored only once the slide-down has
                    // finished.
                    lvMapPane.Visibility = ViewStates.Gone;
                    scrollView.ScrollEnabled = true;
                }
            };
            animator.Start();
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // A category pick reads the search settings afresh from the result's data ("All
            // Categories" brings no parameter or hint) and reloads everything through Initialize.
            if (requestCode == REQUEST_CATEGORY && resultCode == Result.Ok)
            {
                SearchHint = SearchParam = "";
                if (data.HasExtra(INTENT_SEARCH_HINT))
                {
                    SearchHint = data.GetStringExtra(INTENT_SEARCH_HINT);
                }
                if (data.HasExtra(INTENT_OFFER_SEARCH_TYPE))
                {
                    OfferSearchType = (Enums.OfferSearchType)data.GetIntExtra(INTENT_OFFER_SEARCH_TYPE, (int)Enums.OfferSearchType.Latest);
                }
                if (data.HasExtra(INTENT_SEARCH_PARAM))
                {
                    SearchParam = data.GetStringExtra(INTENT_SEARCH_PARAM);
                }
                Initialize();
            }
            else if (requestCode == REQUEST_OFFER_DETAIL && resultCode == Result.Ok)
            {
                // An offer-detail result changes only the search type and parameter that are
                // present and keeps the current hint; Initialize then reloads.
                if (data.HasExtra(INTENT_OFFER_SEARCH_TYPE))
                {
                    OfferSearchType = (Enums.OfferSearchType)data.GetIntExtra(INTENT_OFFER_SEARCH_TYPE, (int)Enums.OfferSearchType.Latest);
                }
                if (data.HasExtra(INTENT_SEARCH_PARAM))
                {
                    SearchParam = data.GetStringExtra(INTENT_SEARCH_PARAM);
                }
                Initialize();
            }
        }
    }
}
