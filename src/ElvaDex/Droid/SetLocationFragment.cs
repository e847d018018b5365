/*
 * Lets the user set the search point and radius kept in AppSetting, on a Google map with a
 * draggable pin and a shaded circle. The point comes from the saved SearchLat/SearchLng, the first
 * device fix when none is saved, a geocoded search, dragging the pin, or the device position via
 * the locate button or live location. Live location disables search and makes pin drags ignored.
 * Each source updates CurrentLocation and AppSetting, then redraws through RefreshMapMarker,
 * RefreshMapOverlay or InitMapView, which do nothing until OnMapReady has stored the map. A
 * settings pane holding the radius slider and the live-location box slides open or shut through
 * OnTouch.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Support.V7.Widget;
using AndroidSwipeLayout;
using Android.Text;


namespace ElvaDex.Droid
{  
	public class SetLocationFragment : BaseFragment, IOnMapReadyCallback, View.IOnTouchListener, ViewTreeObserver.IOnGlobalLayoutListener
	{
		#region OTHER FIELDS
		/// <summary>
		/// Height in dp of the pane's banner; half of it (20 dp) is how far a vertical drag must
		/// travel before OnTouch moves the pane.
		/// </summary>
		const int SETTING_BANNER_MIN_HEIGHT = 40;
		/// <summary>
		/// Kilometers per slider unit: 1 for kilometers or Constants.MILE_TO_KILOMETER for miles.
		/// Initialize sets it, and it turns slider progress into meters.
		/// </summary>
		double SLIDER_VALUE_TO_KILOMETERS = 1.0;

		View lvNotification;
		View rvSearchBar;
		EditText evSearch;
		View lvSearchBarCancel;
		TextView tvSearchBarCancel;

		View lvSettingPane;
		View lvSettingContent;
		TextView tvRadius;
		TextView tvDistanceUnit;
		SeekBar sbRadius;
		CheckBox chkLiveLocation;

		MapView mapView;
		GoogleMap mGoogleMap;
		Marker marker;
		Circle circleOverlay;
		LatLng CurrentLocation;

		/// <summary>
		/// Set by the first MyLocationChange so only the first device fix positions the map; later
		/// fixes are ignored.
		/// </summary>
		bool IsFirstUserLocation;

		string editingSearchText = "";
		/// <summary>
		/// Assigning a non-empty value stores it and starts a geocode search, while empty values
		/// are dropped without searching. TextChanged writes the backing field directly, so typing
		/// alone never searches.
		/// </summary>
		string SearchText {
			get{ return editingSearchText; }
			set{
				if (string.IsNullOrEmpty (value))
					return;
				editingSearchText = value;
				SearchLocation ();
			}
		}
		/// <summary>
		/// Where the current gesture on the settings pane started; -1 means no origin has been
		/// recorded yet.
		/// </summary>
		float TouchedDownX = -1f, TouchedDownY = -1f;
		bool IsSettingPaneExpanded = true;
		/// <summary>
		/// True once a drag has moved the pane in this gesture; MoveSettingPane ignores calls while
		/// it is set, and the next Up clears it.
		/// </summary>
		bool AcceptingMoveEvent;
		#endregion

		#region OVERRIDE METHODS
		public override Android.Views.View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate (Resource.Layout.map_set_location, container, false);
		}

		public override void OnViewCreated (View view, Bundle savedInstanceState)
		{
			base.OnViewCreated (view, savedInstanceState);

			lvNotification = view.FindViewById (Resource.Id.dashboard_row_notification);
			rvSearchBar = view.FindViewById (Resource.Id.map_search_bar_rv);
			evSearch = view.FindViewById<EditText> (Resource.Id.map_search_bar_ev_search);
			lvSearchBarCancel = view.FindViewById (Resource.Id.map_search_bar_cancel_lv);
			tvSearchBarCancel = view.FindViewById<TextView> (Resource.Id.map_search_bar_tv_cancel);
			lvSettingPane = view.FindViewById (Resource.Id.map_setting_lv_pane);
			lvSettingContent = view.FindViewById (Resource.Id.map_setting_lv_content);
			tvRadius = view.FindViewById<TextView> (Resource.Id.map_setting_tv_radius);
			tvDistanceUnit = view.FindViewById<TextView> (Resource.Id.map_setting_tv_distance_unit);
			sbRadius = view.FindViewById<SeekBar> (Resource.Id.map_setting_sb);
			sbRadius.ProgressChanged +=
				(sender, e) => {
					// Setting Progress in Initialize raises this event too; only drags by the user
					// should save and redraw.
					if (!e.FromUser)
						return;
					// The slider starts at 0, so progress 0 means the minimum radius: if the
					// minimum were 1, progress 4 would store radius 5.
					var radius = sbRadius.Progress + Constants.MAP_RADIUS_MIN_VALUE;
					tvRadius.Text = string.Format ("{0}", radius);
					AppSetting.Radius = radius;
					RefreshMapOverlay ();

					DialogsHelper.ShowToast (Constants.TOAST_LOCATION_UPDATED, true);
				};
			chkLiveLocation = view.FindViewById<CheckBox> (Resource.Id.map_setting_chk_live_location);
			chkLiveLocation.CheckedChange +=
				(sender, e) => {
					AppSetting.LiveLocation = e.IsChecked;
					// Search is disabled while live location is on, and turning it on moves the
					// point to the device position at once.
					evSearch.Enabled = !AppSetting.LiveLocation;
					if (AppSetting.LiveLocation)
						LocateCurrentLocation ();
				};
			mapView = view.FindViewById<MapView> (Resource.Id.map);
			// MapView must receive its host's lifecycle calls, starting with OnCreate here; the
			// overrides below forward the rest.
			mapView.OnCreate (savedInstanceState);

			view.FindViewById (Resource.Id.dashboard_row_menu).Click +=
				(sender, e) => {
					(this.Activity as HomeActivity).ToggleMenu ();
				};
			lvNotification.Click +=
				(sender, e) => {
					this.Activity.StartActivity (typeof(NotificationActivity));
					this.Activity.OverridePendingTransition (Resource.Animation.animation_slide_in_right, Resource.Animation.animation_slide_out_left_mini);
				};
			view.FindViewById (Resource.Id.map_row_locate).Click +=
				(sender, e) => {
					LocateCurrentLocation ();
					// The toast only shows when a device position is known; without one the locate
					// call leaves the point as it was.
					if (AppSetting.CurrentDeviceLat.HasValue)
						DialogsHelper.ShowToast (Constants.TOAST_LOCATION_UPDATED, true);
				};
			view.FindViewById (Resource.Id.map_setting_arrow).Click +=
				(sender, e) => {
					MoveSettingPane (false);
				};
			evSearch.TextChanged +=
				(sender, e) => {
					var text = evSearch.Text;
					editingSearchText = text;
					// The clear area hides when the text is empty; the cancel label is only shown
					// here and only hidden by its own click.
					lvSearchBarCancel.Visibility = string.IsNullOrEmpty (text) ? ViewStates.Gone : ViewStates.Visible;
					if (!string.IsNullOrEmpty (text))
						tvSearchBarCancel.Visibility = ViewStates.Visible;
				};
			evSearch.EditorAction +=
				(sender, e) => {
					// Only the keyboard's search action commits the text, and it goes through
					// SearchText so empty text never searches.
					if (e.ActionId == Android.Views.InputMethods.ImeAction.Search) {
						KeyboardHelper.HideKeyboard (evSearch);
						this.SearchText = evSearch.Text;
					}
				};
			tvSearchBarCancel.Click += 
				(sender, e) => {
					evSearch.Text = "";
					KeyboardHelper.HideKeyboard (evSearch);
					tvSearchBarCancel.Visibility = ViewStates.Gone;
				};
			lvSearchBarCancel.Click +=
				(sender, e) => {
					evSearch.Text = "";
					evSearch.RequestFocus ();
				};
			// The pane gets this fragment as its touch listener; OnTouch handles no other view.
			lvSettingPane.SetOnTouchListener (this);
			lvSettingContent.ViewTreeObserver.AddOnGlobalLayoutListener (this);
			Initialize ();
		}

		public override void OnResume ()
		{
			base.OnResume ();
			mapView.OnResume ();
		}

		public override void OnPause ()
		{
			base.OnPause ();
			mapView.OnPause ();
		}

		public override void OnDestroy ()
		{
			base.OnDestroy ();
			mapView.OnDestroy ();
		}

		public override void OnSaveInstanceState (Bundle outState)
		{
			base.OnSaveInstanceState (outState);
			mapView.OnSaveInstanceState (outState);
		}

		public override void OnLowMemory ()
		{
			base.OnLowMemory ();
			mapView.OnLowMemory ();
		}

		public void OnGlobalLayout ()
		{
			// Removing itself on the first callback makes this listener run once, and it does no
			// other work.
			lvSettingContent.ViewTreeObserver.RemoveOnGlobalLayoutListener (this);
		}
		#endregion

		#region OTHER METHOD
		void MoveSettingPane (bool expanding, bool animate = true)
		{
			// Blocks further moves in the same drag once OnTouch has moved the pane.
			if (AcceptingMoveEvent)
				return;
			this.IsSettingPaneExpanded = expanding;
			// Collapsing shifts the pane down by the content's height: with content 300 px tall,
			// collapsing sets TranslationY to 300 and expanding sets it back to 0. With animate
			// false the move is instant.
			lvSettingPane.Animate ().TranslationY (lvSettingContent.Height * (expanding ? 0 : 1)).SetDuration (animate ? 300 : 0).Start ();
		}

		void Initialize ()
		{
			this.lvNotification.Visibility = ElvaDexManager.ReadNotifications ().Count > 0 ? ViewStates.Visible : ViewStates.Invisible;
			this.evSearch.Hint = "Town City or Postcode";
			this.SLIDER_VALUE_TO_KILOMETERS = AppSetting.DistanceUnit == Enums.DistanceUnit.Miles ? Constants.MILE_TO_KILOMETER : 1;
			this.tvDistanceUnit.Text = AppSetting.DistanceUnit == Enums.DistanceUnit.Miles ? "Miles" : "Kilometers";
			// The slider range is shifted to start at 0: Max is the span between the radius
			// limits, and Progress is the stored radius minus the minimum, which ProgressChanged
			// adds back.
			this.sbRadius.Max = Constants.MAP_RADIUS_MAX_VALUE - Constants.MAP_RADIUS_MIN_VALUE;
			this.sbRadius.Progress = AppSetting.Radius - Constants.MAP_RADIUS_MIN_VALUE;
			this.tvRadius.Text = string.Format ("{0}", AppSetting.Radius);
			// If this changes the box's state, it fires CheckedChange above, which may call
			// LocateCurrentLocation; before the map is ready, InitMapView then draws nothing.
			this.chkLiveLocation.Checked = AppSetting.LiveLocation;

			if (AppSetting.SearchLat.HasValue)
				CurrentLocation = new LatLng (AppSetting.SearchLat.Value, AppSetting.SearchLng.Value);
			// OnMapReady is called back later, so everything that needs the map waits there.
			mapView.GetMapAsync (this);
		}

		public void OnMapReady (GoogleMap googleMap)
		{
			if (googleMap == null)
				return;
			this.mGoogleMap = googleMap;
			googleMap.UiSettings.ZoomControlsEnabled = false;
			googleMap.UiSettings.CompassEnabled = false;
			googleMap.UiSettings.MyLocationButtonEnabled = false;
			googleMap.UiSettings.MapToolbarEnabled = false;
			// The device-location layer and its fixes are only enabled when no search point is
			// saved, to seed the first one.
			googleMap.MyLocationEnabled = !AppSetting.SearchLat.HasValue;

			// Both drag handlers follow the pin only while live location is off. DragStart saves
			// the point without a toast, while every Drag step saves it and shows the toast.
			googleMap.MarkerDragStart +=
				(sender, e) => {
					if (AppSetting.LiveLocation)
						return;
					CurrentLocation = e.Marker.Position;
					AppSetting.SearchLat = CurrentLocation.Latitude;
					AppSetting.SearchLng = CurrentLocation.Longitude;
					if(circleOverlay != null)
						circleOverlay.Center = CurrentLocation;
				};
			googleMap.MarkerDrag +=
				(sender, e) => {
					if (AppSetting.LiveLocation)
						return;
					CurrentLocation = e.Marker.Position;
					AppSetting.SearchLat = CurrentLocation.Latitude;
					AppSetting.SearchLng = CurrentLocation.Longitude;
					if(circleOverlay != null)
						circleOverlay.Center = CurrentLocation;
					DialogsHelper.ShowToast (Constants.TOAST_LOCATION_UPDATED, true);
				};



			// A saved point is drawn at once; otherwise the map waits for the first device fix,
			// which becomes the saved point.
			if (AppSetting.SearchLat.HasValue) {
				InitMapView ();
			} else {
				googleMap.MyLocationChange += 
					(sender, e) => {
						if (IsFirstUserLocation)
							return;
						IsFirstUserLocation = true;
						CurrentLocation = new LatLng (e.Location.Latitude, e.Location.Longitude);
						AppSetting.SearchLat = CurrentLocation.Latitude;
						AppSetting.SearchLng = CurrentLocation.Longitude;
						InitMapView ();
					};
			}
		}

		void InitMapView ()
		{
			// Before the map is ready there is nothing to draw; OnMapReady calls this again.
			if (mGoogleMap == null)
				return;
			RefreshMapMarker ();
			RefreshMapOverlay ();

			// Example in kilometers: progress 4 gives (4 + 1) × 1 × 1000 = 5000 m.
			var radiusInMeters = (sbRadius.Progress + 1) * SLIDER_VALUE_TO_KILOMETERS * 1000f;
			var boundsBuilder = new LatLngBounds.Builder ();
			boundsBuilder.Include (CurrentLocation);
			// The camera bounds take in the center and the two points GetFromDistance derives at
			// 90 and -90 at radiusInMeters. Padding is zero, so the view is fitted to that span.
			boundsBuilder.Include (MapHelper.GetFromDistance (CurrentLocation, 90, radiusInMeters));
			boundsBuilder.Include (MapHelper.GetFromDistance (CurrentLocation, -90, radiusInMeters));
			mGoogleMap.AnimateCamera (CameraUpdateFactory.NewLatLngBounds (boundsBuilder.Build (), 0));
		}

		void RefreshMapMarker ()
		{
			if (mGoogleMap == null)
				return;
			if (CurrentLocation == null)
				return;
			// Removing the previous pin before adding the new one keeps a single marker on the
			// map.
			if (marker != null)
				marker.Remove ();
			var icon = BitmapDescriptorFactory.FromResource (Resource.Drawable.map3_ic_pin);
			var options = new MarkerOptions () 
				.SetPosition (CurrentLocation)
				.SetIcon (icon)
				.Anchor (0.5f, 33f / 43)
				.Draggable (true);
			this.marker = mGoogleMap.AddMarker (options);
		}

		void RefreshMapOverlay ()
		{
			if (mGoogleMap == null)
				return;
			if (CurrentLocation == null)
				return;
			if (circleOverlay != null)
				circleOverlay.Remove ();
			var radiusInMeters = (sbRadius.Progress + 1) * SLIDER_VALUE_TO_KILOMETERS * 1000f;
			// The circle is replaced rather than moved, like the pin; alpha 51 of 255 gives a fill
			// of about 20% opacity with no visible outline.
			this.circleOverlay = mGoogleMap.AddCircle (
				new CircleOptions ()
					.InvokeCenter (CurrentLocation)
					.InvokeRadius (radiusInMeters)
					.InvokeStrokeColor ((int)Color.Transparent)
					.InvokeFillColor ((int)Color.Argb (51, 0, 127, 255)));
		}

		void LocateCurrentLocation ()
		{
			// Copies the last device position into the saved search point.
			AppSetting.SearchLat = AppSetting.CurrentDeviceLat;
			AppSetting.SearchLng = AppSetting.CurrentDeviceLng;
			// With no device fix yet the setters ignore the nulls, so a saved search point stays;
			// with live location on there is then no point, and the map is left as it was.
			if (!AppSetting.SearchLat.HasValue)
				return;
			CurrentLocation = new LatLng (AppSetting.SearchLat.Value, AppSetting.SearchLng.Value);
			InitMapView ();
		}

		async void SearchLocation ()
		{
			// Geocoding is skipped while live location decides the point.
			if (AppSetting.LiveLocation)
				return;
			if (string.IsNullOrEmpty (editingSearchText))
				return;
			bool online = await ElvaDexManager.IsOnline ();
			if (!online) {
				DialogsHelper.Alert (Constants.MESSAGE_OFFLINE, "ElvaDex");
				return;
			}
			DialogsHelper.ShowLoading ("Searching...");
			try {
				var geocoder = new Geocoder (this.Activity);
				// Up to five matches are requested, but only the first is used.
				var addresses = await geocoder.GetFromLocationNameAsync (editingSearchText, 5);
				if (addresses == null || addresses.Count == 0) {
					DialogsHelper.HideLoading ();
					DialogsHelper.Alert ("Place Not Found", "ElvaDex");
					return;
				}
				var address = addresses [0];
				// A match without coordinates is treated the same as no match.
				if (!address.HasLatitude || !address.HasLongitude) {
					DialogsHelper.HideLoading ();
					DialogsHelper.Alert ("Place Not Found", "ElvaDex");
					return;
				}
				CurrentLocation = new LatLng (addresses [0].Latitude, addresses [0].Longitude);
				AppSetting.SearchLat = CurrentLocation.Latitude;
				AppSetting.SearchLng = CurrentLocation.Longitude;
				CameraUpdate cu = CameraUpdateFactory.NewLatLng (CurrentLocation);
				// With no map yet, only the saved point changes here.
				mGoogleMap?.AnimateCamera (cu);
				// Draws the pin and circle at the place, also when none was drawn yet; before the
				// map is ready OnMapReady draws them from the saved point.
				RefreshMapMarker ();
				RefreshMapOverlay ();
				DialogsHelper.HideLoading ();
				DialogsHelper.ShowToast (Constants.TOAST_LOCATION_UPDATED, true);
			} catch {
				DialogsHelper.HideLoading ();
				DialogsHelper.Alert ("Place Not Found", "ElvaDex");
			}
		}
		#endregion

		#region TOUCH EVENT
		public bool OnTouch (View v, MotionEvent e)
		{
			// Up clears the drag lock before the switch so the Up case below can still move the
			// pane.
			if ((e.Action & MotionEventActions.Mask) == MotionEventActions.Up) {
				AcceptingMoveEvent = false;
			}
			if (v == lvSettingPane) {
				switch (e.Action & MotionEventActions.Mask) {  
				case MotionEventActions.Down:
					TouchedDownX = e.GetX ();
					TouchedDownY = e.GetY ();
					break;
				case MotionEventActions.Move:
					// A gesture that started below the pane's measured height is not handled here
					// and passes on.
					if (this.TouchedDownY > lvSettingPane.MeasuredHeight)
						return false;
					// Non-positive coordinates, such as the initial -1, mean there is no origin
					// yet, so this move becomes the origin.
					if (TouchedDownX <= 0 || TouchedDownY <= 0) {
						TouchedDownX = e.GetX ();
						TouchedDownY = e.GetY ();
						break;
					}
					// Moves the pane only for a mostly vertical drag of at least 20 dp: upward
					// expands and downward collapses. Example: down at Y 200 and a move to Y 150
					// give 50 > 0, so the pane expands if 50 px reaches 20 dp.
					if (Math.Abs (e.GetX () - TouchedDownX) < Math.Abs (e.GetY () - TouchedDownY) &&
					    Math.Abs (TouchedDownY - e.GetY ()) >= ResourceHelper.DpToPx (this, SETTING_BANNER_MIN_HEIGHT / 2f)) {
						this.MoveSettingPane (this.TouchedDownY - e.GetY () > 0);
						AcceptingMoveEvent = true;
					}
					break;
				case MotionEventActions.Up:
					// On release, a movement under THRESOLD_FOR_COMPARING counts as a tap and
					// toggles the pane. Otherwise an upward release expands a collapsed pane and a
					// downward one collapses an expanded pane; a release matching the current
					// state changes nothing.
					if (Math.Abs (this.TouchedDownY - e.GetY ()) < Constants.THRESOLD_FOR_COMPARING) {
						this.MoveSettingPane (!this.IsSettingPaneExpanded);
					} else if (this.TouchedDownY - e.GetY () > 0 && !this.IsSettingPaneExpanded) {
						this.MoveSettingPane (true);
					} else if (this.TouchedDownY - e.GetY () < 0 && this.IsSettingPaneExpanded) {
						this.MoveSettingPane (false);
					}
					break;
				}
				// Consuming every event on the pane, Down included, keeps the later Move and Up
				// events coming to this listener.
				return true;
			}
			return false;
		}
		#endregion
	}
}
