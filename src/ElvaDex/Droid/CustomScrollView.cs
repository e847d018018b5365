using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace ElvaDex.Droid
{
    /// <summary>
    /// A ScrollView whose touch scrolling can be switched off, e.g. while a map lies over it.
    /// Scrolling from code still works.
    /// </summary>
    public class CustomScrollView : ScrollView
    {
        public bool ScrollEnabled { get; set; } = true;

        public CustomScrollView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return ScrollEnabled && base.OnInterceptTouchEvent(ev);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            return ScrollEnabled && base.OnTouchEvent(e);
        }
    }
}
