/*
 * Feeds a ListView with monthly saving records, one inflated cell_saving row per record showing
 * its date text and its total. The list is public and can be replaced wholesale, as
 * SavingsFragment does; Count and the add methods treat a null list as empty.
 */
using System;
using System.Collections.Generic;
using ClubWebApi;
using Android.Widget;
using Android.Content;
using Android.Views;
using Android.Locations;
using Android.Util;

namespace ElvaDex.Droid
{
    public class SavingListAdapter : BaseAdapter<CM_MonthlySavings>
    {     
        Context mContext;
        public List<CM_MonthlySavings> ItemList = new List<CM_MonthlySavings>();

        public Action<int> ListItem_Selected;

        public SavingListAdapter(Context context)
        {
            mContext = context;
        }

        public override int Count
        {
            get
            {
                if (ItemList == null)
                {
                    return 0;
                }
                return ItemList.Count;
            }
        }

        public override CM_MonthlySavings this[int position]
        {
            get
            {
                return ItemList[position];
            }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Returns null because the records are not Java objects; use the indexer to reach a
            // record.
            return null;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Neither add method notifies the view, so call NotifyDataSetChanged afterwards.
        /// </summary>
        public void AddItem(CM_MonthlySavings item)
        {
            if (ItemList == null)
            {
                ItemList = new List<CM_MonthlySavings>();
            }
            ItemList.Add(item);
        }

        public void InsertItem(int index, CM_MonthlySavings item)
        {
            if (ItemList == null)
            {
                ItemList = new List<CM_MonthlySavings>();
            }
            ItemList.Insert(index, item);

        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            // A recycled row is reused as it is; only a new row is inflated, and it gets no
            // parent.
            if (view == null)
            {
                view = LayoutInflater.FromContext(mContext).Inflate(Resource.Layout.cell_saving, null);
            }
            var item = ItemList[position];

            var tvDate = view.FindViewById<TextView>(Resource.Id.tvDate);
            var tvAmount= view.FindViewById<TextView>(Resource.Id.tvAmount);
            tvDate.Text = item.SavingDateTime;
            // Two fixed decimals, e.g. a total of 12.5 shows as "12.50".
            tvAmount.Text = string.Format("{0:0.00}", item.Total);

            return view;
        }
    }
}
