/*
 * Shows the favourites list as a standalone screen. OnCreate sets a layout with a holder frame,
 * and Initialize swaps a FavouritesFragment into it. The fragment is built with isFromMenu false,
 * so it shows a back icon and closes this activity itself after starting a search.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Support.V4.App;

namespace ElvaDex.Droid
{
    [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.Locale | Android.Content.PM.ConfigChanges.Orientation, 
              ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = Android.Views.SoftInput.StateHidden)]
    public class FavouritesActivity : AppCompatActivity
    {
        /// <summary>
        /// Each activity instance builds its own fragment in this field initializer; isFromMenu
        /// false puts the fragment in back-button mode.
        /// </summary>
        private FavouritesFragment fragFavourites = new FavouritesFragment(isFromMenu: false);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.page_hoder);
            
            this.Initialize();
        }

        private void Initialize()
        {
            Android.Support.V4.App.FragmentTransaction fragTransaction = this.SupportFragmentManager.BeginTransaction();
            // Replace clears anything already in holder_frame before the fragment goes in.
            fragTransaction.Replace(Resource.Id.holder_frame, fragFavourites);
            fragTransaction.Commit();
        }

        public override void OnBackPressed()
        {
            Finish();
            OverridePendingTransition(Resource.Animation.moveinfromtop, Resource.Animation.movedowntoend);
        }
    }
}
