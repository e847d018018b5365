/*
 * Runs the onboarding tour as a pager of TourFragment pages built from TOUR_SLIDE_TITLES and
 * TOUR_SLIDE_BODIES, with a dot indicator and two buttons. Initialize builds the page models and
 * fragments, then moves to page 0. Every page change calls RefreshControls, which sets the active
 * dot and which buttons show. The back key is ignored, so the tour ends only through CloseTour,
 * which either returns Ok to HomeActivity or opens it, depending on PREF_ALREADY_LAUNCHED.
 */
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;

using Creuna.MonoDroid.PageHelper;

namespace ElvaDex.Droid
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = (ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize))]
    public class TourActivity : AppCompatActivity
    {
        View lvPrev;
        View lvNext;
        View lvSeparator;
        TextView tvPrev;
        TextView tvNext;
        PageIndicator pageIndicator;

        ViewPager vpTour;
        TourAdapter adtTour;
        List<TourPageModel> TourPageDataList = new List<TourPageModel>();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Create your application here
            SetContentView(Resource.Layout.lv_tour_page);

            lvPrev = FindViewById(Resource.Id.lvPrev);
            lvNext = FindViewById(Resource.Id.lvNext);
            lvSeparator = FindViewById(Resource.Id.lvSeparator);
            tvPrev = FindViewById<TextView>(Resource.Id.tvPrev);
            tvNext = FindViewById<TextView>(Resource.Id.tvNext);
            pageIndicator = FindViewById<PageIndicator>(Resource.Id.pageIndicator);
            vpTour = FindViewById<ViewPager>(Resource.Id.vpTour);
            adtTour = new TourAdapter(SupportFragmentManager);
            vpTour.Adapter = adtTour;
            // Fires for swipes and for GotoPage, so the buttons stay in step either way.
            vpTour.PageSelected += (sender, e) =>
            {
                RefreshControls(e.Position);
            };

            // On the first page this button reads CONTINUE and moves forward; on other pages it
            // goes back one page.
            lvPrev.Click += (sender, e) =>
            {
                if (vpTour.CurrentItem == 0)
                {
                    GotoPage(vpTour.CurrentItem + 1);
                }
                else
                {
                    GotoPage(vpTour.CurrentItem - 1);
                }
            };
            // On the last page this button finishes the tour instead of paging.
            lvNext.Click += (sender, e) =>
            {
                if (vpTour.CurrentItem == TourPageDataList.Count - 1)
                {
                    CloseTour();
                }
                else
                {
                    GotoPage(vpTour.CurrentItem + 1);
                }
            };

            Initialize();
        }

        public override void OnBackPressed()
        {
        }

        /// <summary>
        /// When the tour is launched from HomeActivity's help item, the flag is already true, so it
        /// returns Ok and HomeActivity shows its dashboard. On first use it starts HomeActivity
        /// itself, which then sets the flag.
        /// </summary>
        public void CloseTour()
        {
            if (PrefManager.ReadPrefBoolean(Constants.PREF_ALREADY_LAUNCHED))
            {
                // back to home
                SetResult(Result.Ok);
                Finish();
                OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
            }
            else
            {
                StartActivity(typeof(HomeActivity));
                OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
                Finish();
            }
        }

        private void Initialize()
        {
            TourPageDataList.Clear();

            for (var i = 0; i < Constants.TOUR_SLIDE_TITLES.Length; i ++)
            {
                var title = Constants.TOUR_SLIDE_TITLES[i];
                // TOUR_SLIDE_BODIES, and the image table in TourFragment, need at least as many
                // entries as TOUR_SLIDE_TITLES, or indexing throws.
                var body = Constants.TOUR_SLIDE_BODIES[i];

                TourPageDataList.Add(new TourPageModel(title, body));
            }

            // Cleared before adding, so a second Initialize does not append duplicate pages.
            adtTour.Clear();

            for (var i = 0; i < TourPageDataList.Count; i ++)
            {
                var pageData = TourPageDataList[i];
                var tourPage = new TourFragment(this, pageData, i);

                adtTour.Add(tourPage);
            }

            adtTour.NotifyDataSetChanged();

            pageIndicator.DotCount = TourPageDataList.Count;
            pageIndicator.DotSpacing = ResourceHelper.DpToPx(this, 8);
            pageIndicator.DotDrawable = ContextCompat.GetDrawable(this, Resource.Drawable.tour_dot_bg);

            // RefreshControls is also called directly, because setting the pager to the item it
            // already shows may not raise PageSelected.
            GotoPage(0);
            RefreshControls(0);
        }

        public void GotoPage(int pageIndex)
        {
            vpTour.SetCurrentItem(pageIndex, true);
        }

        private void RefreshControls(int pageIndex)
        {
            pageIndicator.ActiveDot = pageIndex;

            var nPageCount = TourPageDataList.Count;
            // Example with 11 pages: page 0 shows only Prev, reading CONTINUE; pages 1 to 9 show
            // both buttons and the separator; page 10 shows only Next, reading BEGIN USING
            // ELVADEX.
            lvPrev.Visibility = (pageIndex < nPageCount - 1) ? ViewStates.Visible : ViewStates.Gone;
            lvNext.Visibility = (pageIndex > 0) ? ViewStates.Visible : ViewStates.Gone;
            lvSeparator.Visibility = (pageIndex > 0 && pageIndex < nPageCount - 1) ? ViewStates.Visible : ViewStates.Gone;
            tvPrev.Text = pageIndex == 0 ? "CONTINUE" : "PREVIOUS";
            tvNext.Text = pageIndex == nPageCount - 1 ? "BEGIN USING ELVADEX" : "CONTINUE";
        }
    }

    /// <summary>
    /// Keeps the fragments built by TourActivity.Initialize in a list and hands them out by
    /// position; GetItem returns null past the end.
    /// </summary>
    public class TourAdapter : FragmentPagerAdapter
    {
        List<TourFragment> fragmentList = new List<TourFragment>();

        public override int Count
        {
            get
            {
                if (fragmentList == null)
                {
                    return 0;
                }

                return fragmentList.Count;
            }
        }

        public TourAdapter(Android.Support.V4.App.FragmentManager fm) : base(fm)
        {

        }

        public TourFragment this[int position]
        {
            get
            {
                return fragmentList[position];
            }
        }

        public override Android.Support.V4.App.Fragment GetItem(int position)
        {
            return position < fragmentList.Count() ? fragmentList[position] : null;
        }

        public void Add(TourFragment page)
        {
            fragmentList.Add(page);
        }

        public void Insert(int index, TourFragment page)
        {
            fragmentList.Insert(index, page);
        }

        /// <summary>
        /// Only empties the list; TourActivity calls NotifyDataSetChanged after it adds the pages
        /// again.
        /// </summary>
        public void Clear()
        {
            fragmentList.Clear();
        }
    }
}
