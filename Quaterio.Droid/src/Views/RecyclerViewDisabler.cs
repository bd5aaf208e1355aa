/*
 * Blocks all touch input to a RecyclerView while attached: every event is intercepted and then
 * dropped, so scrolling and item taps stop.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Quaterio.Droid.Views
{
    public class RecyclerViewDisabler : RecyclerView.SimpleOnItemTouchListener
    {
        public override bool OnInterceptTouchEvent(RecyclerView rv, MotionEvent e)
        {
            return true;
        }

        public override void OnTouchEvent(RecyclerView rv, MotionEvent e)
        {

        }

        /// <summary>
        /// Child requests to stop interception are ignored.
        /// </summary>
        public override void OnRequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {

        }
    }

}
