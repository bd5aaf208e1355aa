/*
 * A LinearLayoutManager that swallows Java IndexOutOfBoundsException during child layout, leaving
 * that layout pass unfinished instead of crashing.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using Java.Lang;

namespace Quaterio.Droid.Views
{
    public class SafeLinearLayoutManager : LinearLayoutManager
    {
        public SafeLinearLayoutManager(Context context) : base(context)
        {
        }

        public SafeLinearLayoutManager(Context context, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout)
        {
        }

        public SafeLinearLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        /// <summary>
        /// Used by the Xamarin runtime to wrap an existing Java instance of this class.
        /// </summary>
        protected SafeLinearLayoutManager(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnLayoutChildren(RecyclerView.Recycler recycler, RecyclerView.State state)
        {
            // Only this exception type is caught; any other still propagates.
            try
            {
                base.OnLayoutChildren(recycler, state);
            }
            catch (IndexOutOfBoundsException)
            {

            }
        }
    }

}
