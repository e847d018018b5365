/*
 * Formats dates with a given format string in the current culture; the nullable overload returns
 * an empty string when there is no value.
 */
using System;

namespace ElvaDex
{
    public static class TimeHelper
    {
        public static string GetDateTimeString(this DateTime dateTime, string format)
        {
            return dateTime.ToString(format);
        }

        public static string GetDateTimeString(this DateTime? dateTime, string format)
        {
            if (!dateTime.HasValue)
                return "";

            return dateTime.Value.ToString(format);
        }
    }
}
