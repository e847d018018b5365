/*
 * Lets the user pick miles or kilometers by showing a check on one of two rows, and stores the
 * choice in AppSetting.DistanceUnit when the screen closes. Initialize shows the check for the
 * stored unit, and a row tap moves the check. OnBackPressed is reached by a row tap, the back row
 * or the system back key, and in every case it reads the miles check to decide what to save.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Creuna.MonoDroid.PageHelper;

namespace ElvaDex.Droid
{
	[Activity(
		ScreenOrientation = ScreenOrientation.Portrait,
		WindowSoftInputMode = SoftInput.StateAlwaysHidden,
		ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize
	)]

	public class DistancesActivity : AppCompatActivity
	{
		ImageView ivCheckMiles;
		ImageView ivCheckKilometers;
		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			this.SetContentView (Resource.Layout.settings_distances);
			ivCheckMiles = base.FindViewById<ImageView> (Resource.Id.distances_check_miles);
			ivCheckKilometers = base.FindViewById<ImageView> (Resource.Id.distances_check_kilometers);

			this.FindViewById (Resource.Id.distances_row_back).Click +=
				(sender, e) => {
					OnBackPressed ();
				};
			this.FindViewById (Resource.Id.distances_row_miles).Click +=  
					async (sender, e) => {
						ivCheckMiles.Visibility = ViewStates.Visible;
						ivCheckKilometers.Visibility = ViewStates.Invisible;
						// The short pause lets the moved check be seen before the screen closes.
						await Task.Delay (300);
						this.OnBackPressed ();
					};
			this.FindViewById (Resource.Id.distances_row_kilometers).Click += 
					async (sender, e) => {
						ivCheckMiles.Visibility = ViewStates.Invisible;
						ivCheckKilometers.Visibility = ViewStates.Visible;
						await Task.Delay (300);
						this.OnBackPressed ();
					};
			Initialize ();
		}

		void Initialize()
		{
			// If the stored unit is neither value, both checks stay hidden.
			ivCheckMiles.Visibility = AppSetting.DistanceUnit == Enums.DistanceUnit.Miles ? ViewStates.Visible : ViewStates.Invisible;
			ivCheckKilometers.Visibility = AppSetting.DistanceUnit == Enums.DistanceUnit.Kilometers ? ViewStates.Visible : ViewStates.Invisible;
		}

		public override void OnBackPressed ()
		{
			// The visible check is the only record of the choice: whenever the miles check is
			// hidden, Kilometers is saved, even if both checks are hidden.
			AppSetting.DistanceUnit = this.ivCheckMiles.Visibility == ViewStates.Visible ? Enums.DistanceUnit.Miles : Enums.DistanceUnit.Kilometers;
			this.Finish ();
			// Runs after Finish so the closing screen uses these animations instead of the
			// default.
			this.OverridePendingTransition (Resource.Animation.anim_none, Resource.Animation.animation_pull_out_right);
		}
	}
}
