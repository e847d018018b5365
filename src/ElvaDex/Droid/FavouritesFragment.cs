/*
 * Lists the member's favourite offers, read from the shared ElvaDexManager.FavouritesList. It
 * works in one of two modes, chosen at construction: inside the home menu, or pushed by
 * FavouritesActivity with a back button. OnViewCreated finds the views and wires the adapter and
 * click events. Initialize then downloads saved offers behind a loading dialog, and
 * RefreshControls pushes the list into the adapter. Tapping a row opens OfferDetailActivity for a
 * result, and an Ok result becomes a new OffersActivity search built from the extras that come
 * back.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Util.Concurrent;
using ClubWebApi;
using Android.Content;
namespace ElvaDex.Droid
{
    public class FavouritesFragment : BaseFragment
    {
        /// <summary>
        /// True when hosted in HomeActivity's menu. False switches the top-left icon to back and
        /// keeps the notification badge hidden.
        /// </summary>
        public bool IsFromMenu = true;
        private View lvNotification;
        private TextView tvEmptyNotice;
        private ImageView ivMenu;
        private ListView listviewOffers;

        /// <summary>
        /// Each read returns the list ElvaDexManager holds at that moment, so a refresh after a
        /// download or toggle picks up the new contents; RefreshControls treats null as empty.
        /// </summary>
        private List<ShortOfferModel> FavouriteOfferList { get { return ElvaDexManager.FavouritesList; } }
        private OfferListAdapter adtOffers;

        /// <summary>
        /// Request code that links OnActivityResult to the detail screen started in
        /// OpenOfferDetail.
        /// </summary>
        readonly int REQUEST_OFFER_DETAIL = 100;

        public FavouritesFragment(bool isFromMenu = true)
        {
            IsFromMenu = isFromMenu;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.frag_favourites, container, attachToRoot: false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            lvNotification = view.FindViewById<View>(Resource.Id.lv_notification);
            ivMenu = view.FindViewById<ImageView>(Resource.Id.iv_menu);

            lvNotification = view.FindViewById<View>(Resource.Id.lv_notification);
            tvEmptyNotice = view.FindViewById<TextView>(Resource.Id.tv_empty_notice);
            listviewOffers = view.FindViewById<ListView>(Resource.Id.listview_offers);

            View headerView = LayoutInflater.FromContext(Activity).Inflate(Resource.Layout.view_list_top_space, null);
            listviewOffers.AddHeaderView(headerView);

            adtOffers = new OfferListAdapter(Activity);
            listviewOffers.Adapter = adtOffers;
            
            // After the toggle finishes, the list is re-read from ElvaDexManager, so an offer
            // removed from favourites drops out of the view.
            adtOffers.FavouriteChanged += async (offerData, position) =>
            {
                await ElvaDexManager.ToggleFavourite(offerData);
                RefreshControls();
            };

            adtOffers.ListItem_Selected += (position) =>
            {               
                this.OpenOfferDetail(FavouriteOfferList[position]);
            };

            view.FindViewById(Resource.Id.lv_menu).Click += (sender, e) =>
            {
                // The same button toggles the side menu in menu mode and closes the host activity
                // otherwise. The cast expects HomeActivity to host menu-mode fragments.
                if (IsFromMenu)
                    (Activity as HomeActivity).ToggleMenu();
                else
                    Activity.OnBackPressed();
            };

            lvNotification.Click += (sender, e) =>
            {
                Activity.StartActivity(typeof(NotificationActivity));
                Activity.OverridePendingTransition(Resource.Animation.moveinfromright, Resource.Animation.moveinfromleft);
            };

            this.Initialize();
        }

        /// <summary>
        /// Declared async void so OnViewCreated can start it. The loading dialog stays up until
        /// DownloadSavedOffers finishes; only then is the list rendered and scrolled to the top.
        /// </summary>
        private async void Initialize()
        {
            ivMenu.SetImageResource(IsFromMenu ? Resource.Drawable.icon_menu : Resource.Drawable.icon_back);
            // The badge appears only in menu mode and only when read notifications exist.
            // Invisible keeps its space in the bar.
            lvNotification.Visibility = IsFromMenu && ElvaDexManager.ReadNotifications().Count > 0 ? ViewStates.Visible : ViewStates.Invisible;
            DialogsHelper.ShowLoading("Loading...");
            await ElvaDexManager.DownloadSavedOffers();
            DialogsHelper.HideLoading();
            RefreshControls();
            listviewOffers.SmoothScrollToPositionFromTop(0, 0, 0);
        }

        private void RefreshControls()
        {
            adtOffers.ItemList = this.FavouriteOfferList;
            // DisplayCount mirrors the list size, so 3 favourites give 3 rows and a null list
            // gives 0.
            adtOffers.DisplayCount = FavouriteOfferList == null ? 0 : FavouriteOfferList.Count;
            adtOffers.NotifyDataSetChanged();
            // A null or empty list hides the list and shows the empty notice. The next line keeps
            // the two views opposite.
            listviewOffers.Visibility = FavouriteOfferList == null || FavouriteOfferList.Count == 0 ? ViewStates.Gone : ViewStates.Visible;
            tvEmptyNotice.Visibility = listviewOffers.Visibility == ViewStates.Gone ? ViewStates.Visible : ViewStates.Gone;
        }

        private void OpenOfferDetail(ShortOfferModel offerData)
        {
            // The offer is passed through a static field because the intent carries no data, so it
            // must be set before the activity starts.
            OfferDetailActivity.ShortOfferData = offerData;
            this.StartActivityForResult(new Intent(Activity, typeof(OfferDetailActivity)), REQUEST_OFFER_DETAIL);
            Activity.OverridePendingTransition(Resource.Animation.moveinfrombottom, Resource.Animation.movetotop);
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            
            // Only an Ok result from the detail screen triggers the follow-up search; any other
            // result leaves this screen unchanged.
            if (requestCode == REQUEST_OFFER_DETAIL && resultCode == (int)Android.App.Result.Ok)
            {
                if (IsFromMenu)
                    (Activity as HomeActivity).GotoDashboard();
                
                // These defaults apply when the result lacks the extras: a text search with an
                // empty parameter.
                Enums.OfferSearchType searchType = Enums.OfferSearchType.SearchText;
                string searchParam = "";

                if (data.HasExtra(OffersActivity.INTENT_OFFER_SEARCH_TYPE))
                {
                    searchType = (Enums.OfferSearchType)data.GetIntExtra(OffersActivity.INTENT_OFFER_SEARCH_TYPE, (int)Enums.OfferSearchType.SearchText);
                }
                if (data.HasExtra(OffersActivity.INTENT_SEARCH_PARAM))
                {
                    searchParam = data.GetStringExtra(OffersActivity.INTENT_SEARCH_PARAM);
                }
                
                Intent intent = new Intent(Activity, typeof(OffersActivity));
                intent.PutExtra(OffersActivity.INTENT_OFFER_SEARCH_TYPE, (int)searchType);
                intent.PutExtra(OffersActivity.INTENT_SEARCH_PARAM, searchParam);
                Activity.StartActivity(intent);
                Activity.OverridePendingTransition(Resource.Animation.moveinfrombottom, Resource.Animation.movetotop);
        
                // In back-button mode the host FavouritesActivity is closed so the search screen
                // takes its place.
                if (!IsFromMenu) Activity.Finish();
            }
        }
    }
}
