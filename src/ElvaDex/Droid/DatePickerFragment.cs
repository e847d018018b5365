using System;
using Android.App;
using Android.OS;
using Android.Widget;

namespace ElvaDex.Droid
{
    /// <summary>
    /// Date dialog shown on the platform fragment manager. It opens on today and hands the picked
    /// date to the callback given to NewInstance.
    /// </summary>
    public class DatePickerFragment : Android.App.DialogFragment, DatePickerDialog.IOnDateSetListener
    {
        public const string TAG = "DatePickerFragment";

        Action<DateTime> dateSelectedHandler = delegate { };

        public static DatePickerFragment NewInstance(Action<DateTime> onDateSelected)
        {
            var fragment = new DatePickerFragment();
            fragment.dateSelectedHandler = onDateSelected;
            return fragment;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // The dialog counts months from 0, DateTime from 1.
            DateTime today = DateTime.Today;
            return new DatePickerDialog(Activity, this, today.Year, today.Month - 1, today.Day);
        }

        public void OnDateSet(DatePicker view, int year, int month, int dayOfMonth)
        {
            dateSelectedHandler(new DateTime(year, month + 1, dayOfMonth));
        }
    }
}
