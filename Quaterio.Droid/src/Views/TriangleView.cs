/*
 * Draws a right triangle filling half of the view in TriangleColor, with IsRightSided choosing
 * which half.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Quaterio.Droid.Views
{
    [Register("com.example.quaterio.TriangleView")]
    public class TriangleView : View
    {

        public Color TriangleColor { get; set; }

        public bool IsRightSided { get; set; }

        public TriangleView(Context context) : base(context)
        {
        }

        public TriangleView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TriangleView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            int width = Width;
            int height = Height;

            // A new path starts at the top-left corner (0,0), which is always the first vertex.
            Path path = new Path();
            if (IsRightSided)
            {
                // For a 100 by 50 view the right-sided triangle is (0,0), (100,50), (100,0), the
                // upper-right half.
                path.LineTo(width, height);
                path.LineTo(width, 0);
            }
            else
            {
                // The left-sided one is (0,0), (0,50), (100,50), the lower-left half.
                path.LineTo(0, height);
                path.LineTo(width, height);
            }

            path.Close();

            Paint paint = new Paint();
            paint.Color = TriangleColor;
            canvas.DrawPath(path, paint);
        }
    }

}
