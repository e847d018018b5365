/*
 * Settings page shown inside HomeActivity. Its rows open the category interests picker and the
 * distances screen, and the top bar toggles the side menu or opens notifications. Initialize
 * resets the scroll and sets the notification badge once per view creation. OnResume rewrites the
 * distance unit label each time the page comes back, so a unit changed on another screen shows on
 * return.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;

namespace ElvaDex.Droid
{
    public class SettingsFragment : BaseFragment
    {
        private View lvNotification;
        private ScrollView scrollView;
        private TextView tvDistanceUnit;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.frag_settings, container, attachToRoot: false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            lvNotification = view.FindViewById<View>(Resource.Id.lv_notification);
            scrollView = view.FindViewById<ScrollView>(Resource.Id.scrollView);
            tvDistanceUnit = view.FindViewById<TextView>(Resource.Id.tv_distance_unit);
            
            //Events
            view.FindViewById(Resource.Id.lv_menu).Click += (sender, e) =>
            {
                (Activity as HomeActivity).ToggleMenu();
            };
            
            lvNotification.Click += (sender, e) =>
            {
                Activity.StartActivity(typeof(NotificationActivity));
                Activity.OverridePendingTransition(Resource.Animation.moveinfromright, Resource.Animation.moveinfromleft);
            };
            
            view.FindViewById(Resource.Id.lv_categories_interests).Click += (sender, e) =>
            {
                Intent intent = new Intent(Activity, typeof(CategoryActivity));
                intent.PutExtra(CategoryActivity.INTENT_SUBCATEGORIES, true);
                Activity.StartActivity(intent);
                Activity.OverridePendingTransition(Resource.Animation.moveinfrombottom, Resource.Animation.movetotop);
            };
            
            view.FindViewById(Resource.Id.lv_distances).Click += (sender, e) =>
            {
                Activity.StartActivity(typeof(DistancesActivity));
                Activity.OverridePendingTransition(Resource.Animation.moveinfrombottom, Resource.Animation.movetotop);
            };
            
            this.Initialize();
        }

        private void Initialize()
        {
            // Puts the page back at the top each time the view is created.
            scrollView.ScrollY = 0;
            // The badge shows only when read notifications exist. It is checked once per view, not
            // on resume.
            lvNotification.Visibility = ElvaDexManager.ReadNotifications().Count > 0 ? ViewStates.Visible : ViewStates.Invisible;
        }

        /// <summary>
        /// Runs on first display and on every return from another screen. It always runs after
        /// OnViewCreated has found tvDistanceUnit.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            tvDistanceUnit.Text = ElvaDexManager.GetEnumDisplayName(AppSetting.DistanceUnit);
        }
    }
}
