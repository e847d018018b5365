/*
 * Shows a form for suggesting a venue and posts it to the member web API with the signed-in
 * member's id. OnViewCreated looks up the views, wires the menu, notification and send handlers,
 * and then calls Initialize, which relies on those lookups. Sending requires a venue name and
 * location, and connectivity is checked before the loading dialog appears. All four fields are
 * cleared only after the thank-you alert is closed; on a send failure they are kept.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using AndroidSwipeLayout;
using Square.Picasso;
using Creuna.MonoDroid.PageHelper;

namespace ElvaDex.Droid
{  
	public class SuggestVenueFragment : BaseFragment
	{
		View lvNotification;
		ScrollView scrollView;

		EditText evVenueName;
		EditText evVenueLocation;
		EditText evMessage;
		EditText evVenueTelephone;

		public override Android.Views.View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate (Resource.Layout.contact_suggest_venue, container, false);
		}

		public override void OnViewCreated (View view, Bundle savedInstanceState)
		{
			base.OnViewCreated (view, savedInstanceState);

			lvNotification = view.FindViewById (Resource.Id.dashboard_row_notification);
			scrollView = view.FindViewById<ScrollView> (Resource.Id.contact_suggest_venue_sc);
			evVenueName = view.FindViewById<EditText> (Resource.Id.contact_suggest_venue_ev_venue_name);
			evVenueLocation = view.FindViewById<EditText> (Resource.Id.contact_suggest_venue_ev_venue_location);
			evMessage = view.FindViewById<EditText> (Resource.Id.contact_suggest_venue_ev_message);
			evVenueTelephone = view.FindViewById<EditText> (Resource.Id.contact_suggest_venue_ev_venue_telephone);

			view.FindViewById (Resource.Id.dashboard_row_menu).Click +=
				(sender, e) => {
					KeyboardHelper.HideKeyboard (this.Activity);
					(this.Activity as HomeActivity).ToggleMenu ();
				};

			lvNotification.Click +=
				(sender, e) => {
					KeyboardHelper.HideKeyboard (this.Activity);
					this.Activity.StartActivity (typeof(NotificationActivity));
					this.Activity.OverridePendingTransition (Resource.Animation.animation_slide_in_right, Resource.Animation.animation_slide_out_left_mini);
				};

			view.FindViewById (Resource.Id.contact_suggest_venue_row_send).Click +=  
				async (sender, e) => {
					KeyboardHelper.HideKeyboard (this.Activity);
					// The checks stop at the first empty required field; message and telephone may
					// be left empty.
					if (string.IsNullOrEmpty (evVenueName.Text.Trim ())) {
						DialogsHelper.Alert (Constants.MESSAGE_EMPTY_VENUE_NAME, "ElvaDex");
						return;
					}
					if (string.IsNullOrEmpty (evVenueLocation.Text.Trim ())) {
						DialogsHelper.Alert (Constants.MESSAGE_EMPTY_VENUE_LOCATION, "ElvaDex");
						return;
					}
					// Connectivity is checked before the loading dialog appears, so the offline
					// path needs no HideLoading.
					bool online = await ElvaDexManager.IsOnline ();
					if (!online) {
						DialogsHelper.Alert (Constants.MESSAGE_OFFLINE, "ElvaDex");
						return;
					}
					DialogsHelper.ShowLoading ("Sending...");
					var suggestVenueObject = new ClubWebApi.SuggestAVenueObject ();
					suggestVenueObject.SuggestedVenue = evVenueName.Text.Trim ();
					suggestVenueObject.Location = evVenueLocation.Text.Trim ();
					suggestVenueObject.Message = evMessage.Text.Trim ();
					suggestVenueObject.Telephone = evVenueTelephone.Text.Trim ();
					// The id comes from the stored member, not from the form.
					suggestVenueObject.MemberId = AppSetting.Member.MemberId.ToString ();
					try {
						await ClubWebApi.MemberClient.Instance.SuggestAVenueAsync (suggestVenueObject);
					} catch {
						DialogsHelper.HideLoading ();
						DialogsHelper.Alert (Constants.MESSAGE_NETWORK_ERROR, "ElvaDex");
						return;
					}
					DialogsHelper.HideLoading ();
					// The alert is awaited, so the form clears only after it is dismissed.
					await DialogsHelper.AlertAsync ("Thank you, your suggestion has been sent!", "ElvaDex");
					evVenueName.Text = "";
					evVenueLocation.Text = "";
					evVenueTelephone.Text = "";
					evMessage.Text = "";
				};
			Initialize ();
		}

		void Initialize ()
		{
			// Invisible rather than Gone keeps the header layout unchanged when there are no
			// notifications.
			this.lvNotification.Visibility = ElvaDexManager.ReadNotifications ().Count > 0 ? ViewStates.Visible : ViewStates.Invisible;
			// Turning off horizontal scrolling and allowing any number of lines lets the message
			// wrap instead of scrolling sideways.
			this.evMessage.SetHorizontallyScrolling (false);
			this.evMessage.SetMaxLines (Int32.MaxValue);
			// Starts the form at the top each time the view is built.
			this.scrollView.ScrollY = 0;
		}
	}
}
