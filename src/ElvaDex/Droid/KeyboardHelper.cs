using Android.App;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;

namespace ElvaDex.Droid
{
    /// <summary>
    /// Shows and hides the soft keyboard through the input method service.
    /// </summary>
    public static class KeyboardHelper
    {
        /// <summary>
        /// Hides the keyboard of the view that has focus; with no focused view there is nothing
        /// to hide.
        /// </summary>
        public static void HideKeyboard(Activity activity)
        {
            var view = activity.CurrentFocus;
            if (view == null)
                return;

            HideKeyboard(view);
        }

        public static void HideKeyboard(View view)
        {
            var inputManager = (InputMethodManager)view.Context.GetSystemService(Context.InputMethodService);
            inputManager.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
        }

        /// <summary>
        /// Focuses the view first, because the keyboard opens for the focused view.
        /// </summary>
        public static void ShowKeyboard(View view)
        {
            view.RequestFocus();
            var inputManager = (InputMethodManager)view.Context.GetSystemService(Context.InputMethodService);
            inputManager.ShowSoftInput(view, ShowFlags.Implicit);
        }
    }
}
