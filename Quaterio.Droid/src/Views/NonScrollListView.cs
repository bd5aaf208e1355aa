/*
 * Measures every row and sets its own layout height to that total, so the whole list shows without
 * scrolling inside itself.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Quaterio.Droid.Views
{
    [Register("com.example.quaterio.NonScrollListView")]
    public class NonScrollListView : ListView
    {

        public NonScrollListView(Context context)
            : base(context)
        {
        }

        public NonScrollListView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public NonScrollListView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // MeasureSpec packs the mode into the top two bits, so the largest size it can hold is
            // int.MaxValue >> 2; AtMost with that size lets the list measure every row.
            int expandSpec = MeasureSpec.MakeMeasureSpec(int.MaxValue >> 2, MeasureSpecMode.AtMost);
            base.OnMeasure(widthMeasureSpec, expandSpec);

            var param = LayoutParameters;
            param.Height = this.MeasuredHeight;
        }
    }

}
