using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;

namespace ElvaDex.Droid
{
    /// <summary>
    /// Pager page that shows one background image loaded from the URL given at construction. The
    /// URL is kept in the fragment's arguments, so a copy that the system re-creates has it too.
    /// </summary>
    public class BkgndImageFragment : Android.Support.V4.App.Fragment
    {
        private string ImageUrl => Arguments.GetString("ImageUrl");
        public BkgndImageFragment()
        {
        }

        public BkgndImageFragment(string imageUrl)
        {
            Arguments = new Bundle();
            Arguments.PutString("ImageUrl", imageUrl);
        }

        private ImageView ivBkgnd;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Return the fragment view/interface
            return inflater.Inflate(Resource.Layout.view_bkgnd_image_item, container, attachToRoot: false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The image view is looked up here rather than in OnCreateView, so it always belongs
            // to the view that was just inflated.
            ivBkgnd = view.FindViewById<ImageView>(Resource.Id.img_bkgnd);

            BitmapHelper.SetImageUrl(ivBkgnd, ImageUrl);
        }
    }
}
