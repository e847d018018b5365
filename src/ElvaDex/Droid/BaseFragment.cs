/*
 * Common base type for the app's support-library fragments; it adds nothing beyond a public
 * parameterless constructor.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace ElvaDex.Droid
{
	public class BaseFragment : Android.Support.V4.App.Fragment
    {
        public BaseFragment() : base() { }
	}
}
