/*
 * Backs the notification ListView with swipeable rows built from ItemList. Each NotificationModel
 * there is either a section header, with Section set, or a notification. GenerateView inflates the
 * row layout, and FillValues binds it by switching between header and item appearance and dimming
 * items that ElvaDexManager.Viewed reports as seen. Taps on an item and on its revealed delete
 * area go out through ListItem_Selected and ListItem_Deleted with the ItemList index. The owner
 * edits ItemList and calls NotifyDataSetChanged itself.
 */
using System;
using System.Collections.Generic;
using AndroidSwipeLayout;
using AndroidSwipeLayout.Adapters;
using Android.Widget;
using ClubWebApi;
using Android.Views;
using Android.Content;

namespace ElvaDex.Droid
{
    public class NotificationListAdapter : BaseSwipeAdapter
    {
        /// <summary>
        /// Public delegate fields rather than events, invoked with a null sender and the ItemList
        /// index of the row.
        /// </summary>
        public EventHandler<int> ListItem_Selected;
        public EventHandler<int> ListItem_Deleted;
        /// <summary>
        /// Owned and changed directly by the hosting activity; the adapter only reads it.
        /// </summary>
        public List<NotificationModel> ItemList = new List<NotificationModel>();

        private Context mContext;
        public NotificationListAdapter(Context context) : base()
        {
            mContext = context;
        }

        public override int Count
        {
            get
            {
                // The null guard lets the list draw no rows if ItemList is set to null.
                if (ItemList == null)
                    return 0;

                return ItemList.Count;
            }
        }

        public NotificationModel this[int position]
        {
            get
            {
                return ItemList[position];
            }
        }

        /// <summary>
        /// Always null; callers read rows through the indexer instead.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        /// <summary>
        /// The position doubles as the id, so ids shift whenever rows are removed.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GenerateView(int position, ViewGroup parent)
        {
            return LayoutInflater.From(mContext).Inflate(Resource.Layout.NotificationItem, null);
        }

        /// <summary>
        /// Tells the swipe base class which view in NotificationItem is the SwipeLayout; FillValues
        /// looks up the same id.
        /// </summary>
        public override int GetSwipeLayoutResourceId(int position)
        {
            return Resource.Id.swipe;
        }

        public override void FillValues(int position, View convertView)
        {
            NotificationModel notificationModel = ItemList[position];

            SwipeLayout swipeLayout = convertView.FindViewById<SwipeLayout>(Resource.Id.swipe);
            View viewDeleted = convertView.FindViewById(Resource.Id.llDeleted);
            View viewContent = convertView.FindViewById(Resource.Id.swipeContent);
            View llFixedSection = convertView.FindViewById(Resource.Id.llFixedSection);
            TextView tvSectionTitle = convertView.FindViewById<TextView>(Resource.Id.tvSectionTitle);
            View viewContainer = convertView.FindViewById(Resource.Id.llContainer);
            View lvNewDot = convertView.FindViewById(Resource.Id.lvNewDot);
            TextView tvTitle = convertView.FindViewById<TextView>(Resource.Id.tvTitle);
            TextView tvMessage = convertView.FindViewById<TextView>(Resource.Id.tvMessage);
            ImageView ivClose = convertView.FindViewById<ImageView>(Resource.Id.ivClose);
            // Header rows show only the fixed section title, hide the content and delete area and
            // cannot be swiped; item rows are the reverse.
            llFixedSection.Visibility = (notificationModel.Section != null) ? ViewStates.Visible : ViewStates.Gone;
            viewContainer.Visibility = notificationModel.Section == null ? ViewStates.Visible : ViewStates.Gone;
            viewDeleted.Visibility = notificationModel.Section == null ? ViewStates.Visible : ViewStates.Gone;
            swipeLayout.SwipeEnabled = notificationModel.Section == null;

            // The delete view is dragged in from the right edge and lies beneath the content as it
            // slides.
            swipeLayout.SetShowMode(SwipeLayout.ShowMode.LayDown);
            swipeLayout.AddDrag(SwipeLayout.DragEdge.Right, viewDeleted);

            ViewGroup.LayoutParams lpViewContent = viewContent.LayoutParameters;
            // Header rows are 36dp tall and item rows 70dp. The delete area gets the same height
            // so it lines up with the content, and both are reset on every bind because row views
            // are reused.
            lpViewContent.Height = ResourceHelper.DpToPx(mContext, notificationModel.Section != null ? 36 : 70);
            viewContent.LayoutParameters = lpViewContent;
            viewContent.RequestLayout();

            ViewGroup.LayoutParams lpViewDeleted = viewDeleted.LayoutParameters;
            lpViewDeleted.Height = ResourceHelper.DpToPx(mContext, notificationModel.Section != null ? 36 : 70);
            viewDeleted.LayoutParameters = lpViewDeleted;
            viewDeleted.RequestLayout();


            // Header rows stop here; the item fields keep stale values from earlier binds, but
            // they sit in the hidden container.
            if (notificationModel.Section != null)
            {
                tvSectionTitle.Text = notificationModel.Section;
                return;
            }

            CM_Notifications notification = notificationModel.Notification;

            tvTitle.Text = notification.Subject;
            tvMessage.Text = notification.Message;
            // Viewed notifications lose the new-dot, get gray text and a 0.7-alpha close icon;
            // unviewed ones get black text and full alpha.
            lvNewDot.Visibility = ElvaDexManager.Viewed(notification) ? ViewStates.Invisible : ViewStates.Visible;

            tvTitle.SetTextColor(ResourceHelper.GetResourceColor(mContext, ElvaDexManager.Viewed(notification) ? Resource.Color.color_text_gray_7d : Resource.Color.color_text_black));
            tvMessage.SetTextColor(ResourceHelper.GetResourceColor(mContext, ElvaDexManager.Viewed(notification) ? Resource.Color.color_text_gray_7d : Resource.Color.color_text_black));
            ivClose.Alpha = ElvaDexManager.Viewed(notification) ? 0.7f : 1f;

            // The position is rewritten into Tag on every bind, while the handler is attached only
            // once per view. A reused view therefore reports the row it currently shows, not the
            // one it was first bound to.
            viewContainer.Tag = position;
            if (!viewContainer.HasOnClickListeners)
            {
                viewContainer.Click += (sender, e) =>
                {
                    // A tap on an open row only closes it, so dismissing the delete area does not
                    // also open the notification.
                    if(swipeLayout.OpenStatus != SwipeLayout.Status.Close)
                    {
                        swipeLayout.Close();
                        return;
                    }

                    int _position = (int)(sender as View).Tag;
                    if (ListItem_Selected != null)
                        ListItem_Selected(null, _position);

                };
            }

            viewDeleted.Tag = position;
            if(!viewDeleted.HasOnClickListeners)
            {
                viewDeleted.Click += (sender, e) =>
                {
                    // The row closes before the delete is reported, so the view is not left open
                    // when it is reused.
                    swipeLayout.Close();

                    int _position = (int)(sender as View).Tag;
                    if (ListItem_Deleted != null)
                        ListItem_Deleted(null, _position);

                };
            }
        }
    }
}
