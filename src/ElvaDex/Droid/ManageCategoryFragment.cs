using Android.OS;
using Android.Views;
using Android.Widget;

namespace ElvaDex.Droid
{
    /// <summary>
    /// Side-menu page for the member's interests. It hosts the sub-category picker as a child
    /// fragment, which scrolls this page back to the top after a save.
    /// </summary>
    public class ManageCategoryFragment : BaseFragment
    {
        View lvNotification;
        ScrollView scrollView;
        CategoryFragment fragCategory = new CategoryFragment(false) { IsSubCategories = true };

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_manage_category, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            lvNotification = view.FindViewById(Resource.Id.lvNotification);
            scrollView = view.FindViewById<ScrollView>(Resource.Id.scrollView);

            view.FindViewById(Resource.Id.lvMenuButton).Click += (sender, e) =>
            {
                (Activity as HomeActivity).ToggleMenu();
            };

            lvNotification.Click += (sender, e) =>
            {
                Activity.StartActivity(typeof(NotificationActivity));
                Activity.OverridePendingTransition(Resource.Animation.moveinfromright, Resource.Animation.moveinfromleft);
            };

            Initialize();
        }

        private void Initialize()
        {
            lvNotification.Visibility = ElvaDexManager.ReadNotifications().Count > 0 ? ViewStates.Visible : ViewStates.Invisible;

            // A child transaction, so the picker's ParentFragment is this page.
            var ft = ChildFragmentManager.BeginTransaction();
            ft.Replace(Resource.Id.fmCategory, fragCategory);
            ft.Commit();
        }

        public void ScrollToTop()
        {
            scrollView.SmoothScrollTo(0, 0);
        }
    }
}
