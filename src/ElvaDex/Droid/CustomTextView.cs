using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;

namespace ElvaDex.Droid
{
    /// <summary>
    /// A TextView that offers the Roboto faces the screens switch between; Roboto is the system
    /// sans-serif family.
    /// </summary>
    public class CustomTextView : TextView
    {
        public CustomTextView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public Typeface RobotoRegular
        {
            get { return Typeface.Create("sans-serif", TypefaceStyle.Normal); }
        }

        public Typeface RobotoLight
        {
            get { return Typeface.Create("sans-serif-light", TypefaceStyle.Normal); }
        }
    }
}
