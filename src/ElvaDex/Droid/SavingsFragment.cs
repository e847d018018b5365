/*
 * Shows the savings history. Once the view is built it wires the menu and notification buttons,
 * then loads the savings a single time, sums their totals into a header figure and hands the list
 * to a SavingListAdapter. The list sits inside a ScrollView, so its height is set to fit every row
 * and the page scrolls as a whole.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using ClubWebApi;

namespace ElvaDex.Droid
{
    public class SavingsFragment : BaseFragment
    {
        View lvNotification;
        ScrollView scrollView;
        TextView tvTotalSavings;
        ListView listviewSavings;
        SavingListAdapter adtSavings;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.f_savings, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            lvNotification = view.FindViewById(Resource.Id.lvNotification);
            scrollView = view.FindViewById<ScrollView>(Resource.Id.scrollView);
            tvTotalSavings = view.FindViewById<TextView>(Resource.Id.tvTotalSavings);
            listviewSavings = view.FindViewById<ListView>(Resource.Id.listviewSavings);

            adtSavings = new SavingListAdapter(Context);
            listviewSavings.Adapter = adtSavings;

            // Hides the keyboard first, then relies on the host activity being a HomeActivity to
            // toggle the side menu.
            view.FindViewById(Resource.Id.llMenu).Click += delegate
            {
                KeyboardHelper.HideKeyboard(Activity);
                (Activity as HomeActivity).ToggleMenu();
            };

            lvNotification.Click += delegate
            {
                KeyboardHelper.HideKeyboard(Activity);
                Activity.StartActivity(typeof(NotificationActivity));
                Activity.OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
            };

            Initialize();
        }

        /// <summary>
        /// Async void: exceptions from loading are not seen by the caller. The fetch answers an
        /// empty list when offline or on any failure, so the loading overlay is always hidden.
        /// </summary>
        async void Initialize()
        {
            // The notification button is shown only when stored notifications exist; Invisible
            // keeps its space in the layout.
            lvNotification.Visibility = ElvaDexManager.ReadNotifications().Count > 0 ? ViewStates.Visible : ViewStates.Invisible;

            DialogsHelper.ShowLoading("Loading...");
            adtSavings.ItemList = await ElvaDexManager.GetOfferSavings();
            DialogsHelper.HideLoading();

            decimal totalSavings = 0;
            foreach (var savingItem in adtSavings.ItemList)
            {
                // Summed as decimal, so e.g. 0.10 + 0.20 gives exactly 0.30 in the header.
                totalSavings += savingItem.Total;
            }
            tvTotalSavings.Text = string.Format("{0:0.00}", totalSavings);

            var itemHeightDP = 44;
            // Each row is 44 dp, so five savings give a 220 dp list; the ListView then shows every
            // row and the outer ScrollView does the scrolling.
            ResourceHelper.SetHeightByDP(listviewSavings, itemHeightDP * adtSavings.Count, true);

            adtSavings.NotifyDataSetChanged();

            // Returns the page to the top after the list has grown.
            scrollView.ScrollY = 0;
        }
    }
}
