/*
 * Shows stored notifications in a swipeable list split into New and Read sections, and lets the
 * user open or delete them. OnCreate wires the adapter's selection and deletion callbacks, then
 * loads the list once into AllNotificationList. OnResume rebuilds the adapter rows from that list
 * each time the screen comes back. Opening an item hands both the whole list and the chosen entry
 * to NotificationDetailActivity through its static fields. Deleting removes the entry locally,
 * tries to mark it read on the server when online, and saves the shortened list.
 */
using System;
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;
using System.Collections.Generic;
using AndroidSwipeLayout.Adapters;
using AndroidSwipeLayout;
using Android.Views;
using System.Linq;
using ClubWebApi;

namespace ElvaDex.Droid
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,ConfigurationChanges = Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.ScreenSize,WindowSoftInputMode = SoftInput.StateAlwaysHidden)]
    public class NotificationActivity : AppCompatActivity
    {
        ListView listviewNotifications;
        NotificationListAdapter adtNotifications;
        /// <summary>
        /// Loaded in OnCreate and regrouped by Initialize. It is shared by reference with
        /// NotificationDetailActivity. When it is null, Initialize shows no rows.
        /// </summary>
        List<ClubWebApi.CM_Notifications> AllNotificationList;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.NotificationActivity);

            listviewNotifications = FindViewById<ListView>(Resource.Id.listviewNotifications);
            View listHeader = LayoutInflater.FromContext(this).Inflate(Resource.Layout.CategoryListHeader, null);
            // The header is a ListView header, not an ItemList entry; positions reported by the
            // adapter come from FillValues and index ItemList directly.
            listviewNotifications.AddHeaderView(listHeader);
            adtNotifications = new NotificationListAdapter(this);
            adtNotifications.ListItem_Selected += (object sender, int position) => {
                // Data goes through static fields instead of intent extras, so both must be set
                // before StartActivity.
                NotificationDetailActivity.AllNotificationList = AllNotificationList;
                NotificationDetailActivity.NotificationData = adtNotifications[position].Notification;
                
                StartActivity(typeof(NotificationDetailActivity));
                OverridePendingTransition(Resource.Animation.anim_move_right_in, Resource.Animation.anim_slide_stay);
            };
            adtNotifications.ListItem_Deleted += async (object sender, int position) => {
                // The model is captured before RemoveAt so its notification can still be removed
                // from AllNotificationList and sent to the server.
                NotificationModel notification = adtNotifications[position];
                adtNotifications.ItemList.RemoveAt(position);
                adtNotifications.NotifyDataSetChanged();

                AllNotificationList.Remove(notification.Notification);
                bool isOnline = await ElvaDexManager.IsOnline();
                if (isOnline)
                {
                    DialogsHelper.ShowLoading("");
                    // Server errors are swallowed, so the loading dialog is hidden and the local
                    // delete is saved either way.
                    try
                    {
                        await MemberClient.Instance.MarkNotificationAsReadAsync(notification.Notification.Id.Value, AppSetting.Member.MemberId.Value);
                    }
                    catch { }
                    DialogsHelper.HideLoading();
                }
                
                // Saved whether or not the device was online, so the deletion persists locally
                // even when the server call is skipped or fails.
                ElvaDexManager.SaveNotifications(AllNotificationList);
            };
            listviewNotifications.Adapter = adtNotifications;

            FindViewById(Resource.Id.btnBack).Click += (sender, e) => {
                OnBackPressed();
			};

            // Loaded after the adapter is attached; rows appear only when OnResume runs Initialize
            // after OnCreate.
            AllNotificationList = ElvaDexManager.ReadNotifications();
        }

		public override void OnBackPressed()
		{
			this.Finish();
			OverridePendingTransition(Resource.Animation.anim_slide_stay, Resource.Animation.anim_slide_out_left);
		}

        protected override void OnResume()
        {
            base.OnResume();

            // Rebuilding on every resume regroups rows, for instance after a notification was
            // viewed on the detail screen.
            Initialize();
        }

        private void Initialize()
        {
            adtNotifications.ItemList.Clear();
            if (AllNotificationList != null)
            {
                // Each group is sorted ascending by Created, so the oldest entry of a group comes
                // first.
                List<NotificationModel> newNotifications = AllNotificationList.Where(x => !ElvaDexManager.Viewed(x)).OrderBy(x => x.Created).Select(x => new NotificationModel(x)).ToList();
                List<NotificationModel> viewedNotifications = AllNotificationList.Where(x => ElvaDexManager.Viewed(x)).OrderBy(x => x.Created).Select(x => new NotificationModel(x)).ToList();

                // Section titles are NotificationModel rows with only a title, which the adapter
                // draws as fixed, unswipeable headers; both are added even when their group is
                // empty.
                adtNotifications.ItemList.Add(new NotificationModel("New"));
                adtNotifications.ItemList.AddRange(newNotifications);
                adtNotifications.ItemList.Add(new NotificationModel("Read"));
                adtNotifications.ItemList.AddRange(viewedNotifications);
            }

            adtNotifications.NotifyDataSetChanged();
        }
    }
}
