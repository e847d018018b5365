/*
 * Shows a contact form prefilled from the signed-in member, checks the entries, and posts them to
 * the member web API. OnViewCreated looks up the views, wires the menu, notification and send
 * handlers, and then calls Initialize. Initialize fills the fields, so it depends on those lookups
 * having run first. The send handler validates in order (email present, email well formed, name,
 * message), then checks connectivity and sends under a loading dialog. It clears the form only
 * after the thank-you alert is dismissed.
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
	public class ContactFragment : BaseFragment
	{
		View lvNotification;
		ScrollView scrollView;

		EditText evName;
		EditText evEmail;
		EditText evTelephone;
		EditText evComment;
		TextView tvPhoneNumber;

		public override Android.Views.View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// attachToRoot is false because the fragment manager adds the returned view to the
			// container itself.
			return inflater.Inflate (Resource.Layout.contact_contact_us, container, false);
		}

		public override void OnViewCreated (View view, Bundle savedInstanceState)
		{
			base.OnViewCreated (view, savedInstanceState);

			lvNotification = view.FindViewById (Resource.Id.dashboard_row_notification);
			scrollView = view.FindViewById<ScrollView> (Resource.Id.contact_contact_us_sc);
			evName = view.FindViewById<EditText> (Resource.Id.contact_contact_us_ev_name);
			evEmail = view.FindViewById<EditText> (Resource.Id.contact_contact_us_ev_email);
			evTelephone = view.FindViewById<EditText> (Resource.Id.contact_contact_us_ev_telephone);
			evComment = view.FindViewById<EditText> (Resource.Id.contact_contact_us_ev_comment);
			tvPhoneNumber = view.FindViewById<TextView> (Resource.Id.contact_contact_us_tv_phone_number);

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

			view.FindViewById (Resource.Id.contact_contact_us_row_send).Click +=  
				async (sender, e) => {
					KeyboardHelper.HideKeyboard (this.Activity);
					// Each check stops at the first failing field, so at most one alert shows per
					// tap; telephone is never required.
					if (string.IsNullOrEmpty (evEmail.Text.Trim ())) {
						DialogsHelper.Alert (Constants.MESSAGE_EMPTY_EMAIL, "ElvaDex");
						return;
					} else {
						if (!EmailHelper.EmailIsValid (evEmail.Text.Trim ())) {
							DialogsHelper.Alert (Constants.MESSAGE_WRONG_EMAIL, "ElvaDex");
							return;
						}
					}
					if (string.IsNullOrEmpty (evName.Text.Trim ())) {
						DialogsHelper.Alert (Constants.MESSAGE_EMPTY_NAME, "ElvaDex");
						return;
					}
					if (string.IsNullOrEmpty (evComment.Text.Trim ())) {
						DialogsHelper.Alert (Constants.MESSAGE_EMPTY_MESSAGE, "ElvaDex");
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
					var contactUsObject = new ClubWebApi.ContactUsObject ();
					contactUsObject.Email = evEmail.Text.Trim ();
					contactUsObject.Name = evName.Text.Trim ();
					contactUsObject.Message = evComment.Text.Trim ();
					contactUsObject.Telephone = evTelephone.Text.Trim ();
					contactUsObject.MemberId = AppSetting.Member.MemberId.ToString ();
					try {
						await ClubWebApi.MemberClient.Instance.ContactUsAsync (contactUsObject);
					} catch {
						DialogsHelper.HideLoading ();
						DialogsHelper.Alert (Constants.MESSAGE_NETWORK_ERROR, "ElvaDex");
						return;
					}
					DialogsHelper.HideLoading ();
					// The alert is awaited, so the fields are cleared only after the user
					// dismisses it.
					await DialogsHelper.AlertAsync ("Thanks for contacting us! We will get in touch with you shortly.", "ElvaDex");
					evName.Text = "";
					evEmail.Text = "";
					evTelephone.Text = "";
					evComment.Text = "";
				};
			Initialize ();
		}

		void Initialize ()
		{
			// Invisible rather than Gone keeps the icon's space in the header when there are no
			// notifications.
			this.lvNotification.Visibility = ElvaDexManager.ReadNotifications ().Count > 0 ? ViewStates.Visible : ViewStates.Invisible;
			// A first name X and surname Y give "X Y"; string.Format writes a null part as empty,
			// which leaves a single space around the other part.
			this.evName.Text = string.Format ("{0} {1}", AppSetting.Member.Firstname, AppSetting.Member.Surname);
			this.evEmail.Text = AppSetting.Member.Email;
			this.evTelephone.Text = AppSetting.Member.ContactNumber;
			// Turning off horizontal scrolling and allowing an unbounded line count lets a long
			// comment wrap and grow downward instead of scrolling sideways.
			this.evComment.SetHorizontallyScrolling (false);
			this.evComment.SetMaxLines (Int32.MaxValue);
			// Starts the form at the top each time the view is built.
			this.scrollView.ScrollY = 0;
		}
	}
}
