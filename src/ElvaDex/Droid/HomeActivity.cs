/*
 * Hosts the signed-in home screen: a side drawer whose items swap the fragment in
 * frag_home_content, plus help and logout. OnCreate sets PREF_ALREADY_LAUNCHED, wires each menu
 * item and then shows HomeFragment through Initialize, so currentFrag is set before any tap can
 * read it. Menu items close the drawer and load a new fragment only when the current one is of a
 * different type. Help starts TourActivity for a result, and an Ok result shows the dashboard
 * again. Logout clears the launched flag and returns to LoginActivity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;

using static ClubWebApi.MemberClient;
using Task = System.Threading.Tasks.Task;

namespace ElvaDex.Droid
{
    /// <summary>
    /// Locked to portrait. The activity handles orientation, screen-size and keyboard changes
    /// itself, so it is not recreated and currentFrag survives; the soft keyboard starts hidden.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = (ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize), WindowSoftInputMode = SoftInput.StateAlwaysHidden)]
    public class HomeActivity : AppCompatActivity
    {
        /// <summary>
        /// Matched in OnActivityResult to pick out the tour's result.
        /// </summary>
        readonly int REQUEST_TOUR = 100;

        DrawerLayout drawerLayout;
        LinearLayout lvSideMenu;
        ScrollView scrollView;
        TextView tvUserName;
        BaseFragment currentFrag;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Create your application here
            SetContentView(Resource.Layout.lv_dashboard);

            // CategoryFragment and TourActivity.CloseTour read this flag. Once it is true, signup
            // goes straight to the home screen, and the tour returns here with a result instead of
            // starting a new HomeActivity.
            PrefManager.SavePrefBoolean(Constants.PREF_ALREADY_LAUNCHED, true);

            drawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            lvSideMenu = FindViewById<LinearLayout>(Resource.Id.lvSideMenu);
            scrollView = FindViewById<ScrollView>(Resource.Id.sv_side_menu);
            tvUserName = FindViewById<TextView>(Resource.Id.tvUserName);
            // Each time the drawer closes, its menu scrolls back to the top, so it reopens at the
            // first item.
            drawerLayout.DrawerClosed += (object sender, DrawerLayout.DrawerClosedEventArgs e) =>
            {
                scrollView.ScrollY = 0;
            };

            // Each fragment item below follows the same pattern: close the drawer, then compare
            // types so that tapping the screen already shown does not rebuild it.
            FindViewById(Resource.Id.side_menu_dashboard).Click += (sender, e) =>
            {
                drawerLayout.CloseDrawer(lvSideMenu);
                if (currentFrag.GetType() != typeof(HomeFragment))
                {
                    LoadFragment(new HomeFragment());
                }
            };
            FindViewById(Resource.Id.side_menu_location).Click += (sender, e) =>
            {
                drawerLayout.CloseDrawer(lvSideMenu);
                if (currentFrag.GetType() != typeof(SetLocationFragment))
                {
                    LoadFragment(new SetLocationFragment());
                }
            };
            FindViewById(Resource.Id.side_menu_favourites).Click += (sender, e) =>
            {
                drawerLayout.CloseDrawer(lvSideMenu);
                if (currentFrag.GetType() != typeof(FavouritesFragment))
                {
                    LoadFragment(new FavouritesFragment(true));
                }
            };
            FindViewById(Resource.Id.side_menu_profile).Click += (sender, e) =>
            {
                drawerLayout.CloseDrawer(lvSideMenu);
                if (currentFrag.GetType() != typeof(ProfileFragment))
                {
                    LoadFragment(new ProfileFragment(false));
                }
            };
            FindViewById(Resource.Id.side_menu_suggest).Click += (sender, e) =>
            {
                drawerLayout.CloseDrawer(lvSideMenu);
                if (currentFrag.GetType() != typeof(SuggestVenueFragment))
                {
                    LoadFragment(new SuggestVenueFragment());
                }
            };
            FindViewById(Resource.Id.side_menu_categories).Click += (sender, e) =>
            {
                drawerLayout.CloseDrawer(lvSideMenu);
                if (currentFrag.GetType() != typeof(ManageCategoryFragment))
                {
                    LoadFragment(new ManageCategoryFragment());
                }
            };
            FindViewById(Resource.Id.side_menu_settings).Click += (sender, e) =>
            {
                drawerLayout.CloseDrawer(lvSideMenu);
                if (currentFrag.GetType() != typeof(SettingsFragment))
                {
                    LoadFragment(new SettingsFragment());
                }
            };
            FindViewById(Resource.Id.side_menu_savings).Click += (sender, e) =>
            {
                drawerLayout.CloseDrawer(lvSideMenu);
                if (currentFrag.GetType() != typeof(SavingsFragment))
                {
                    LoadFragment(new SavingsFragment());
                }
            };
            FindViewById(Resource.Id.side_menu_contact).Click += (sender, e) =>
            {
                drawerLayout.CloseDrawer(lvSideMenu);
                if (currentFrag.GetType() != typeof(ContactFragment))
                {
                    LoadFragment(new ContactFragment());
                }
            };
            // Help is not a fragment: the tour runs as its own activity for a result, with this
            // activity underneath.
            FindViewById(Resource.Id.side_menu_help).Click += (sender, e) =>
            {
                drawerLayout.CloseDrawer(lvSideMenu);

                var intent = new Intent(this, typeof(TourActivity));
                StartActivityForResult(intent, REQUEST_TOUR);
                OverridePendingTransition(Resource.Animation.push_up_in, Resource.Animation.push_down_out);
            };
            FindViewById(Resource.Id.side_menu_help_contact).Click += (sender, e) =>
            {
                drawerLayout.CloseDrawer(lvSideMenu);
                if (currentFrag.GetType() != typeof(HelpFragment))
                {
                    LoadFragment(new HelpFragment());
                }
            };
            FindViewById(Resource.Id.side_menu_logout).Click += (sender, e) =>
            {
                Logout();
            };

            Initialize();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            ElvaDexApplication.Instance.OnTerminate();
        }

        private void Initialize()
        {
            // A null ClientName shows as an empty name.
            tvUserName.Text = AppSetting.ClientName ?? "";

            GotoDashboard();
        }

        /// <summary>
        /// The equality check compares references. Callers always pass a new instance, so it only
        /// stops the same object from loading twice; the type checks in the menu handlers are what
        /// filter out duplicates.
        /// </summary>
        private void LoadFragment(BaseFragment fragment)
        {
            if (currentFrag == fragment)
            {
                return;
            }

            currentFrag = fragment;

            var fragTransaction = SupportFragmentManager.BeginTransaction();
            // Custom animations are set before Replace, so this replace uses them.
            fragTransaction.SetCustomAnimations(Resource.Animation.push_up_fade_in, Resource.Animation.push_up_fade_out);
            fragTransaction.Replace(Resource.Id.frag_home_content, fragment);
            // The replace is not added to the back stack, so back does not step through earlier
            // menu screens.
            fragTransaction.Commit();
        }

        public void ToggleMenu()
        {
            // The keyboard is hidden on both opening and closing.
            KeyboardHelper.HideKeyboard(this);
            if (drawerLayout.IsDrawerOpen(lvSideMenu))
            {
                drawerLayout.CloseDrawer(lvSideMenu);
            }
            else
            {
                drawerLayout.OpenDrawer(lvSideMenu);
            }
        }

        public void GotoDashboard()
        {
            LoadFragment(new HomeFragment());
        }

        /// <summary>
        /// This is async void, so the click handler returns at once; nothing happens if the member
        /// cancels.
        /// </summary>
        private async void Logout()
        {
            var confirmed = await DialogsHelper.ConfirmAlert(Constants.MESSAGE_LOGOUT, "ElvaDex");
            if (confirmed)
            {
                // Clearing the flag sends the next signup through the tour, and makes a tour
                // closed later start HomeActivity rather than return a result.
                PrefManager.SavePrefBoolean(Constants.PREF_ALREADY_LAUNCHED, false);

                Intent intent = new Intent(this, typeof(LoginActivity));
                StartActivity(intent);
                OverridePendingTransition(Resource.Animation.push_right_in, Resource.Animation.push_right_out);
                Finish();
            }
        }

        /// <summary>
        /// Only an Ok result from the tour reloads the dashboard, replacing whatever fragment was
        /// showing with a new HomeFragment.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnumAttribute] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == REQUEST_TOUR && resultCode == Result.Ok)
            {
                GotoDashboard();
            }
        }
    }
}
