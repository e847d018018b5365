using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using ClubWebApi;

namespace ElvaDex.Droid
{
    /// <summary>
    /// Shows one notification and marks it read, so the list moves it to "Read" on return.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.ScreenSize, WindowSoftInputMode = SoftInput.StateAlwaysHidden)]
    public class NotificationDetailActivity : AppCompatActivity
    {
        /// <summary>
        /// Set by NotificationActivity before it starts this one. NotificationData is an item of
        /// AllNotificationList, so marking it read changes the list that is saved.
        /// </summary>
        public static List<CM_Notifications> AllNotificationList;
        public static CM_Notifications NotificationData;

        TextView tvSubject;
        TextView tvMessage;
        TextView tvDate;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_notification_detail);

            tvSubject = FindViewById<TextView>(Resource.Id.tvSubject);
            tvMessage = FindViewById<TextView>(Resource.Id.tvMessage);
            tvDate = FindViewById<TextView>(Resource.Id.tvDate);

            FindViewById(Resource.Id.btnBack).Click += (sender, e) =>
            {
                OnBackPressed();
            };

            Initialize();
        }

        private void Initialize()
        {
            tvSubject.Text = NotificationData.Subject;
            tvMessage.Text = NotificationData.Message;
            tvDate.Text = NotificationData.Created.GetDateTimeString("dd/MM/yyyy");

            if (!ElvaDexManager.Viewed(NotificationData))
            {
                MarkAsRead();
            }
        }

        /// <summary>
        /// Saved locally first, so the notification counts as read even offline; the server is
        /// told as NotificationActivity does, and its failures are swallowed.
        /// </summary>
        private async void MarkAsRead()
        {
            if (NotificationData.Sent == null)
            {
                NotificationData.Sent = new CM_Notificationsent();
            }
            NotificationData.Sent.DateRead = DateTime.Now;
            ElvaDexManager.SaveNotifications(AllNotificationList);

            bool isOnline = await ElvaDexManager.IsOnline();
            if (isOnline)
            {
                DialogsHelper.ShowLoading("");
                try
                {
                    await MemberClient.Instance.MarkNotificationAsReadAsync(NotificationData.Id.Value, AppSetting.Member.MemberId.Value);
                }
                catch { }
                DialogsHelper.HideLoading();
            }
        }

        public override void OnBackPressed()
        {
            Finish();
            OverridePendingTransition(Resource.Animation.anim_slide_stay, Resource.Animation.anim_slide_out_left);
        }
    }
}
