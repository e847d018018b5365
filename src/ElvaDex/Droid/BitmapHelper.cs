using Android.Widget;
using Square.Picasso;

namespace ElvaDex.Droid
{
    public static class BitmapHelper
    {
        /// <summary>
        /// Loads a remote image into the view. Callers join a base URL and a file name, so a URL
        /// ending in '/' has no file; it is treated like a null or empty URL, which Picasso shows
        /// as no image, clearing what a recycled view showed before.
        /// </summary>
        public static void SetImageUrl(ImageView imageView, string url)
        {
            if (string.IsNullOrEmpty(url) || url.EndsWith("/"))
                url = null;

            Picasso.With(imageView.Context).Load(url).Into(imageView);
        }
    }
}
