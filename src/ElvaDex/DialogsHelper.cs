/*
 * Wraps the Acr.UserDialogs singleton for loading overlays, alerts and confirmations, and shows
 * Android toasts on the application context. IsLoading mirrors the most recent show or hide call,
 * so other code can tell whether the overlay is up.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace ElvaDex
{
    public class DialogsHelper
    {
        public static bool IsLoading = false;

        public static void ShowLoading(string message = "")
        {
            IsLoading = true;
            UserDialogs.Instance.ShowLoading(message, MaskType.None);
        }

        public static void HideLoading()
        {
            UserDialogs.Instance.HideLoading();
            IsLoading = false;
        }

        /// <summary>
        /// A call with only a message and a title binds here rather than to the overload below,
        /// because C# prefers the candidate that leaves no optional parameter omitted; the buttons
        /// therefore read Yes and No.
        /// </summary>
        public static async Task<bool> ConfirmAlert(string message, string title = "ElvaDex")
        {
            return await UserDialogs.Instance.ConfirmAsync(message, title, "Yes", "No");
        }

        public static async Task<bool> ConfirmAlert(string message, string title, string okText = null, string cancelText = null)
        {
            return await UserDialogs.Instance.ConfirmAsync(message, title, okText, cancelText);
        }

        public static void Alert(string message, string title = "ElvaDex")
        {
            // A null message is replaced by an empty string before it reaches the dialog.
            UserDialogs.Instance.Alert(message ?? "", title, "OK");
        }

        public static async Task AlertAsync(string message, string title = "ElvaDex")
        {
            await UserDialogs.Instance.AlertAsync(message, title, "OK");
        }

        public static void ShowToast(string message, bool isCenter = true)
        {
            // Uses the application instance as context, so no activity is needed. The toast shows
            // for the long duration, centred or at the bottom, with no offset.
            Toast toast = Toast.MakeText(ElvaDex.Droid.ElvaDexApplication.Instance, message, ToastLength.Long);
            toast.SetGravity(isCenter ? GravityFlags.Center : GravityFlags.Bottom, 0, 0);
            toast.Show();
        }

    }
}
