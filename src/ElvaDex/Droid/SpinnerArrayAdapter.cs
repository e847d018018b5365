/*
 * Spinner adapter whose last item is left out of Count and instead shown as hint text in an empty
 * field. Count is one less than the number of items, never below 0. For items ["A", "B",
 * "Select"], Count is 2, and position 2 is drawn with empty text and the hint "Select". Each item
 * view must contain a TextView with id tv_value.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Widget;
using Android.Views;

namespace ElvaDex.Droid
{
    public class SpinnerArrayAdapter : ArrayAdapter<string>
	{
		public SpinnerArrayAdapter(Context context, int textViewResourceId, string[] items) : base(context, textViewResourceId, new List<string>(items))
		{
		}

		public SpinnerArrayAdapter(Context context, int textViewResourceId, List<string> items) : base(context, textViewResourceId, items)
		{
		}

		public override int Count
		{
			get { return Math.Max(0, base.Count - 1); }
		}

		public string this[int position]
		{
			get { return GetItem(position); }
		}

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The position is capped at Count before the base view is built, so the hint position
            // reuses the last visible layout slot.
            View v = base.GetView(Math.Min(Count, position), convertView, parent);
            var textView = v.FindViewById<TextView>(Resource.Id.tv_value);
            if (position >= Count)
            {
                textView.Text = "";
                textView.Hint = GetItem(position);
            }
            else
            {
                textView.Text = GetItem(position);
            }
            return v;
        }
	}
}
