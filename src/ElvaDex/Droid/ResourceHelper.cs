/*
 * Android UI helpers, mostly extension methods, for converting dp to pixels, reading screen and
 * status-bar sizes, coloring the status bar, sizing list and grid views to fit their content, and
 * showing HTML in a TextView. Height helpers write pixel values straight into a view's existing
 * LayoutParameters, so the view must already have layout params. The content-height methods build
 * and measure item views from the adapter themselves rather than relying on laid-out children.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Provider;
using Java.IO;
using Android.Graphics;
using Android.OS;
using Android;
using Android.Locations;
using Java.Interop;
using Android.Graphics.Drawables;
using Android.App;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.Content.Res;
using Android.Text;
using Android.Text.Method;
using Java.Lang;
using Android.Support.V7.App;
using Android.Webkit;
using Android.Animation;
using Android.Util;
using Android.Net;

namespace ElvaDex.Droid
{
    public static class ResourceHelper
    {
        /// <summary>
        /// ViewGroup.LayoutParams.MatchParent and WrapContent, for layout params built in code.
        /// </summary>
        public const int LayoutParamsMatch = -1;
        public const int LayoutParamsWrap = -2;

        /// <summary>
        /// The result is dp times the display density, rounded with Math.Round's default banker's
        /// rounding: 20dp at density 2.625 gives 52.5, which rounds to 52.
        /// </summary>
        public static int DpToPx(this Context context, float dp)
        {
            return (int)System.Math.Round(dp * context.Resources.DisplayMetrics.Density);
        }

        /// <summary>
        /// The fragment must be attached, because the density is read through fragment.Activity.
        /// </summary>
        public static int DpToPx(this Android.Support.V4.App.Fragment fragment, float dp)
        {
            return (int)System.Math.Round(dp * fragment.Activity.Resources.DisplayMetrics.Density);
        }

        public static int DpToPx(this Activity activity, float dp)
        {
            return (int)System.Math.Round(dp * activity.Resources.DisplayMetrics.Density);
        }

        /// <summary>
        /// GetIdentifier returns 0 when the system dimension is missing, and then the height stays
        /// 0.
        /// </summary>
        public static int GetStatusBarHeight(Context context)
        {
            int result = 0;
            int resourceId = context.Resources.GetIdentifier("status_bar_height", "dimen", "android");
            if (resourceId > 0)
            {
                result = context.Resources.GetDimensionPixelSize(resourceId);
            }
            return result;
        }

        public static int GetScreenWidth(this Activity activity)
        {
            var size = new Android.Graphics.Point();
            activity.WindowManager.DefaultDisplay.GetSize(size);
            return size.X;
        }

        public static int GetScreenHeight(this Activity activity)
        {
            var size = new Android.Graphics.Point();
            activity.WindowManager.DefaultDisplay.GetSize(size);
            return size.Y;
        }

        /// <summary>
        /// Screen height minus status bar height, in pixels.
        /// </summary>
        public static int GetWorkAreaHeight(this Activity activity)
        {
            return activity.GetScreenHeight() - GetStatusBarHeight(activity);
        }

        /// <summary>
        /// Before Lollipop this does nothing. On newer versions the DrawsSystemBarBackgrounds flag
        /// is needed for the status bar color to show, and backColorId is a color resource id, not
        /// a color value.
        /// </summary>
        public static void SetStatusBarColor(this Activity activity, int backColorId)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                activity.Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                activity.Window.SetStatusBarColor(activity.GetResourceColor(backColorId));
            }
        }

        public static Android.Graphics.Color GetResourceColor(this Context context, int ResId)
        {
            return new Color(ContextCompat.GetColor(context, ResId));
        }

        /// <summary>
        /// This asks the adapter for a fresh view for each position from HeaderViewsCount up to
        /// Count minus FooterViewsCount, measures it no wider than the list, and adds up the
        /// heights; dividers are not counted. Before layout listView.Width is 0.
        /// </summary>
        public static int GetContentHeight(this ListView listView)
        {
            var adapter = listView.Adapter;
            if (adapter == null) return 0;
            int totalHeight = 0;
            int widthMeasureSpec = View.MeasureSpec.MakeMeasureSpec(listView.Width, MeasureSpecMode.AtMost);
            for (int i = listView.HeaderViewsCount; i < adapter.Count - listView.FooterViewsCount; i++)
            {
                var view = adapter.GetView(i, null, listView);
                view.LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                view.Measure(widthMeasureSpec, View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                totalHeight += view.MeasuredHeight;
            }
            return totalHeight;
        }

        /// <summary>
        /// Row count is the item count divided by NumColumns, rounded up: 7 items in 3 columns give
        /// 3 rows. The heights of items 0 to rows-1 are added up, one per row, plus VerticalSpacing
        /// once between each pair of rows (2 gaps here). A measurement that throws is ignored, and
        /// that view's MeasuredHeight is added as it stands.
        /// </summary>
        public static int GetContentHeight(this GridView gridview)
        {
            var adapter = gridview.Adapter;
            if (adapter == null) return 0;
            int totalHeight = 0;
            int totalRow = 0;
            int n = adapter.Count;//child count
            if (n == 0) return 0;
            {
                totalRow = ((int)System.Math.Ceiling((float)n / gridview.NumColumns));
                for (int i = 0; i < totalRow; i++)
                {
                    var view = adapter.GetView(i, null, gridview);
                    try
                    {
                        view.Measure(View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                    }
                    catch
                    {
                    }
                    totalHeight += view.MeasuredHeight;
                }
                if (totalRow > 0)
                {
                    totalHeight += gridview.VerticalSpacing * (totalRow - 1);
                }
            }
            return totalHeight;
        }

        /// <summary>
        /// This fixes the list's height at the summed item heights from GetContentHeight, then
        /// requests a new layout.
        /// </summary>
        public static void WrapContent(this ListView listView)
        {
            var param = listView.LayoutParameters;
            param.Height = listView.GetContentHeight();
            listView.LayoutParameters = param;
            listView.RequestLayout();
        }

        /// <summary>
        /// Two pixels are added to the requested height, so 100 becomes 102. The view is made
        /// visible unless forceVisible is false.
        /// </summary>
        public static void SetHeightByPixel(this View view, int heightByPixel, bool forceVisible = true)
        {
            var param = view.LayoutParameters;
            param.Height = heightByPixel + 2;
            view.LayoutParameters = param;
            if (forceVisible)
            {
                view.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// The dp value is converted with the view's own Context before the same +2 pixel
        /// adjustment is applied.
        /// </summary>
        public static void SetHeightByDP(this View view, int heightByDP, bool forceVisible = true)
        {
            SetHeightByPixel(view, view.Context.DpToPx(heightByDP), forceVisible);
        }

        /// <summary>
        /// A null or empty string clears the text. Otherwise the HTML is converted to styled text,
        /// and then pairs of newlines are collapsed.
        /// </summary>
        public static void SetHtml(this TextView textView, string htmlString)
        {
            if (string.IsNullOrEmpty(htmlString))
            {
                textView.Text = "";
                return;
            }
            var spannable = new SpannableStringBuilder(Html.FromHtml(htmlString));
            try
            {
                // Length is read again on every pass, so deletions are accounted for. Removing one
                // character of each adjacent newline pair turns "a\n\nb" into "a\nb", while three
                // newlines in a row shrink to two. Any exception leaves the edits made up to that
                // point, and the text is still set.
                for (int i = 0; i < spannable.Length()-1; i++)
                {
                    if (spannable.CharAt(i) == '\n' && spannable.CharAt(i+1) == '\n')
                        spannable.Delete(i, i+1);
                }
            }
            catch
            {
                
            }
            textView.TextFormatted = spannable;
        }
    }
}
