using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Android.App;
using Android.Locations;
using Android.OS;
using Android.Runtime;

namespace ElvaDex.Droid
{
    /// <summary>
    /// Created before any screen. It sets up the dialogs and keeps AppSetting.CurrentDeviceLat/Lng
    /// at the device's last reported position, which live location searches around.
    /// </summary>
    [Application]
    public class ElvaDexApplication : Application, ILocationListener
    {
        public static ElvaDexApplication Instance;

        public ElvaDexApplication(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            Instance = this;
            UserDialogs.Init(this);

            StartLocationUpdates();
        }

        /// <summary>
        /// Checks the signed-in member's token with the server before a redemption. A refused
        /// token has already been reported to the member when this returns false.
        /// </summary>
        public async Task<bool> AuthenticateUserAndToken(Activity activity)
        {
            return await ElvaDexManager.AuthenticateUserAndToken(AppSetting.Member.MemberId.Value, AppSetting.Member.TokenId.Value);
        }

        #region Device Location

        void StartLocationUpdates()
        {
            try
            {
                var locationManager = (LocationManager)GetSystemService(LocationService);
                // The last known fix is used at once, so searches have a position before the
                // first update arrives.
                var lastLocation = locationManager.GetLastKnownLocation(LocationManager.GpsProvider);
                if (lastLocation != null)
                {
                    OnLocationChanged(lastLocation);
                }
                // At most every 30 seconds, or on a move of 50 metres.
                locationManager.RequestLocationUpdates(LocationManager.GpsProvider, 30000, 50, this);
            }
            catch (Exception e)
            {
                // Without the location permission or a GPS provider the device position stays
                // unknown, as it is before the first fix.
                Console.WriteLine(e.Message);
            }
        }

        public void OnLocationChanged(Location location)
        {
            AppSetting.CurrentDeviceLat = location.Latitude;
            AppSetting.CurrentDeviceLng = location.Longitude;
        }

        public void OnProviderDisabled(string provider)
        {
        }

        public void OnProviderEnabled(string provider)
        {
        }

        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
        {
        }

        #endregion
    }
}
