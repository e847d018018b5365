/*
 * Shows one tour page: an image picked by page index, a title and a body, plus a button that ends
 * the tour through the hosting TourActivity. The title, body and index live in the Arguments
 * bundle and are read back each time a property is used.
 */
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace ElvaDex.Droid
{
    public class TourFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Indexed by PageIndex, so it needs an entry for every page TourActivity creates; a page
        /// index at or past its length throws in Initialize.
        /// </summary>
        readonly int[] TOUR_SLIDE_IMAGE_IDS = { 
            Resource.Drawable.tutorial_screen1_image,
            Resource.Drawable.tutorial_screen2_image,
            Resource.Drawable.tutorial_screen3_image,
            Resource.Drawable.tutorial_screen4_image,
            Resource.Drawable.tutorial_screen5_image,
            Resource.Drawable.tutorial_screen6_image,
            Resource.Drawable.tutorial_screen7_image,
            Resource.Drawable.tutorial_screen8_image,
            Resource.Drawable.tutorial_screen9_image,
            Resource.Drawable.tutorial_screen10_image,
            Resource.Drawable.tutorial_screen11_image,
        };

        /// <summary>
        /// Casts the attached activity, so it works only while the fragment is attached to a
        /// TourActivity.
        /// </summary>
        TourActivity ParentActivity => (TourActivity)Activity;
        TourPageModel PageData => new TourPageModel(Arguments.GetString("Title"), Arguments.GetString("Body"));
        int PageIndex => Arguments.GetInt("PageIndex");

        ImageView ivPhoto;
        TextView tvTitle;
        TextView tvBody;

        /// <summary>
        /// The system recreates fragments through this constructor and then restores Arguments,
        /// which is why the page data is kept there.
        /// </summary>
        public TourFragment()
        {
        }

        /// <summary>
        /// The page's data is kept in the fragment's arguments, so a fragment rebuilt by the system
        /// has it too; the parent is the activity the fragment is attached to.
        /// </summary>
        public TourFragment(TourActivity parentActivity, TourPageModel pageData, int pageIndex)
        {
            Arguments = new Bundle();
            Arguments.PutString("Title", pageData.Title);
            Arguments.PutString("Body", pageData.Body);
            Arguments.PutInt("PageIndex", pageIndex);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.lv_tour_item, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            ivPhoto = view.FindViewById<ImageView>(Resource.Id.ivPhoto);
            tvTitle = view.FindViewById<TextView>(Resource.Id.tv_title);
            tvBody = view.FindViewById<TextView>(Resource.Id.tv_body);
            view.FindViewById(Resource.Id.lvGetStarted).Click += (sender, e) =>
            {
                ParentActivity.CloseTour();
            };

            Initialize();
        }

        private void Initialize()
        {
            ivPhoto.SetImageResource(TOUR_SLIDE_IMAGE_IDS[PageIndex]);
            tvTitle.Text = PageData.Title;
            tvBody.Text = PageData.Body;
        }
    }
}
