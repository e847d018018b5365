/*
 * Backs a review list in which each row shows the member name, month and year, star rating and a
 * comment that can be collapsed or expanded. Rows are recycled, so click handlers are attached
 * once per view and read the current row index from the view's Tag. Read More flips the item's
 * IsCollapsed flag and calls ResizedCell, and the owner then refreshes the list. Row taps go to
 * ListItem_Selected with the position.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace ElvaDex.Droid
{
    public class ReviewListAdapter : BaseAdapter<ReviewModel>
    {
        /// <summary>
        /// Public and replaceable. Count treats null as empty, and AddItem and InsertItem create a
        /// new list when it is null.
        /// </summary>
        public List<ReviewModel> ItemList = new List<ReviewModel>();
        public Action<int> ListItem_Selected;
        /// <summary>
        /// Invoked after a row's collapsed state flips. The adapter does not call
        /// NotifyDataSetChanged itself, so the owner must do it.
        /// </summary>
        public Action ResizedCell;

        private Context mContext;

        public ReviewListAdapter(Context context)
        {
            mContext = context;
        }

        #region Provide Collection Data

        public override int Count
        {
            get
            {
                if (ItemList == null) return 0;
                return ItemList.Count;
            }
        }

        public override ReviewModel this[int position]
        {
            get { return ItemList[position]; }
        }

        /// <summary>
        /// Returns null; rows are read through the typed indexer instead.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            // The id is the position, so ids shift when items are inserted.
            return position;
        }

        public void AddItem(ReviewModel item)
        {
            if (ItemList == null) ItemList = new List<ReviewModel>();
            ItemList.Add(item);
        }

        public void InsertItem(int index, ReviewModel item)
        {
            if (ItemList == null) ItemList = new List<ReviewModel>();
            ItemList.Insert(index, item);
        }
        #endregion

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView; // re-use an existing view, if one is available

            if (view == null) // otherwise create a new one
                view = LayoutInflater.FromContext(mContext).Inflate(Resource.Layout.view_review_item, null);
            
            var item = ItemList[position];
            var review = item.Review;

            View lvItem = view.FindViewById<View>(Resource.Id.lv_item);
            TextView tvName = view.FindViewById<TextView>(Resource.Id.tv_name);
            TextView tvDate = view.FindViewById<TextView>(Resource.Id.tv_date);
            RatingBar ratingBar = view.FindViewById<RatingBar>(Resource.Id.rating_bar);
            TextView tvComment = view.FindViewById<TextView>(Resource.Id.tv_comment);
            TextView tvReadMore = view.FindViewById<TextView>(Resource.Id.tv_read_more);

            tvName.Text = review.MemberName;
            // AddedDate and Rating are nullable: a review without a date shows none, and only
            // rated reviews are listed, so Rating has a value.
            tvDate.Text = review.AddedDate?.ToString("MMMMM yyyy");
            ratingBar.Rating = review.Rating.Value;

            // A collapsed row shows the comment truncated, an expanded one shows all of it.
            tvComment.Text = item.IsCollapsed ? StringHelper.GetTruncatedString(review.RatingText, Constants.TEXT_TRUNCATED_LENGTH, false) : review.RatingText;
            tvReadMore.Text = item.IsCollapsed ? "Read More" : "Read Less";
            // Read More appears when the comment is at least the truncation length: if the limit
            // were 100, a 100-character comment would show the link.
            tvReadMore.Visibility = review.RatingText.Length >= Constants.TEXT_TRUNCATED_LENGTH ? ViewStates.Visible : ViewStates.Gone;

            // Tag is reset on every bind because a recycled view may have shown another position.
            // The handler reads Tag at click time instead of capturing position.
            tvReadMore.Tag = position;
            // HasOnClickListeners stops a recycled view from gaining another handler on each bind,
            // which would flip the state more than once per tap.
            if (!tvReadMore.HasOnClickListeners)
            {
                tvReadMore.Click += (sender, e) =>
                {
                    int index = (int)(sender as View).Tag;
                    ItemList[index].IsCollapsed = !ItemList[index].IsCollapsed;
                    if (ResizedCell != null) ResizedCell();
                };
            }
            
            lvItem.Tag = position;
            if (!lvItem.HasOnClickListeners)
            {
                lvItem.Click += (sender, e) =>
                {
                    int id = (int)(sender as View).Tag;
                    if (ListItem_Selected != null) ListItem_Selected(id);
                };
            }
            return view;
        }

    }
}
