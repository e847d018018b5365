/*
 * Help page shown inside HomeActivity. Five rows each open HelpDetailActivity with a fixed title
 * and an HTML file from the assets. The top bar toggles the side menu or opens notifications.
 * Initialize resets the scroll position and shows the notification badge only when ElvaDexManager
 * reports read notifications.
 */
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using Android.Widget;
using Android.Content;
using Android.Views;

namespace ElvaDex.Droid
{   
	public class HelpFragment : BaseFragment
	{
        private View lvNotification;
        private ScrollView scrollView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.frag_help, container, attachToRoot: false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            lvNotification = view.FindViewById(Resource.Id.lv_notification);
            scrollView = view.FindViewById<ScrollView>(Resource.Id.scrollView);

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

            view.FindViewById(Resource.Id.lv_how_to_use).Click += (sender, e) =>
            {
                // Each title is paired with an asset path here, so renaming or moving an HTML file
                // under assets must be matched in these strings.
                OpenHelpDetailScreen("How to Use", "Htmls/how_to_use.htm");
            };
            
            view.FindViewById(Resource.Id.lv_faqs).Click += (sender, e) =>
            {
                OpenHelpDetailScreen("FAQs", "Htmls/faqs.htm");
            };
            
            view.FindViewById(Resource.Id.lv_about).Click += (sender, e) =>
            {
                OpenHelpDetailScreen("About", "Htmls/about_us.htm");
            };
            
            view.FindViewById(Resource.Id.lv_privacy_policy).Click += (sender, e) =>
            {
                OpenHelpDetailScreen("Privacy Policy", "Htmls/privacy_policy.htm");
            };

            view.FindViewById(Resource.Id.lv_terms_conditions).Click += (sender, e) =>
            {
                OpenHelpDetailScreen("Terms & Conditions", "Htmls/terms_conditions.htm");
            };

            this.Initialize();
        }

        private void Initialize()
        {
            // The scroll resets each time the view is created, so the page opens at the top.
            scrollView.ScrollY = 0;
            // Invisible rather than Gone keeps the badge's space in the top bar.
            lvNotification.Visibility = ElvaDexManager.ReadNotifications().Count > 0 ? ViewStates.Visible : ViewStates.Invisible;
        }
        
        /// <summary>
        /// Data reaches HelpDetailActivity through its static fields. They must be assigned before
        /// StartActivity because that activity reads them in its OnCreate.
        /// </summary>
        private void OpenHelpDetailScreen(string title, string fileName)
        {
            HelpDetailActivity.TitleString = title;
            HelpDetailActivity.HtmlFileName = fileName;
            Activity.StartActivity(typeof(HelpDetailActivity));
            Activity.OverridePendingTransition(Resource.Animation.moveinfrombottom, Resource.Animation.movetotop);
        }
	}
}
