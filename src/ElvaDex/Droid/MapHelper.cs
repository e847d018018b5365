using System;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Gms.Maps.Model;
using Uri = Android.Net.Uri;

namespace ElvaDex.Droid
{
    public static class MapHelper
    {
        /// <summary>
        /// Mean earth radius in metres, used for the great-circle offset.
        /// </summary>
        const double EARTH_RADIUS = 6371009;

        /// <summary>
        /// The point reached from "from" after distanceMeters along a great circle that starts
        /// at the given heading (degrees clockwise from north; 90 is due east, -90 due west).
        /// </summary>
        public static LatLng GetFromDistance(LatLng from, double heading, double distanceMeters)
        {
            double distance = distanceMeters / EARTH_RADIUS;
            double headingRad = heading * Math.PI / 180;
            double fromLat = from.Latitude * Math.PI / 180;
            double fromLng = from.Longitude * Math.PI / 180;

            double sinLat = Math.Cos(distance) * Math.Sin(fromLat) + Math.Sin(distance) * Math.Cos(fromLat) * Math.Cos(headingRad);
            double dLng = Math.Atan2(Math.Sin(distance) * Math.Cos(fromLat) * Math.Sin(headingRad), Math.Cos(distance) - Math.Sin(fromLat) * sinLat);

            return new LatLng(Math.Asin(sinLat) * 180 / Math.PI, (fromLng + dLng) * 180 / Math.PI);
        }

        /// <summary>
        /// Opens the maps app on the location, with a pin there. Like OSHelper.OpenUrl, a device
        /// with no maps app gets an alert.
        /// </summary>
        public static void OpenGoogleMap(Activity activity, LatLng location)
        {
            try
            {
                // The invariant culture keeps a '.' decimal point whatever the device language.
                string point = string.Format(CultureInfo.InvariantCulture, "{0},{1}", location.Latitude, location.Longitude);
                var intent = new Intent(Intent.ActionView, Uri.Parse("geo:" + point + "?q=" + point));
                activity.StartActivity(intent);
            }
            catch
            {
                DialogsHelper.Alert("Sorry,  we had a problem.  Please try again", "Sorry!");
            }
        }
    }
}
