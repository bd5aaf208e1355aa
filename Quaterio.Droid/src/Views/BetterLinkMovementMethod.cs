using System.Collections.Generic;
using Android.Text.Method;
using Android.Text.Util;
using Android.Widget;

namespace Quaterio.Droid.Views
{
    /// <summary>
    /// Link movement method that hands each link click to a listener first; when the listener
    /// returns false the link opens as usual.
    /// </summary>
    public class BetterLinkMovementMethod : LinkMovementMethod
    {
        private IOnLinkClickListener _onLinkClickListener;

        public interface IOnLinkClickListener
        {
            bool OnClick(TextView textView, string url);
        }

        /// <summary>
        /// Adds the links of the given kinds to every text view and gives them one shared instance.
        /// </summary>
        public static BetterLinkMovementMethod Linkify(MatchOptions linkifyMask, List<TextView> textViews)
        {
            var movementMethod = new BetterLinkMovementMethod();
            foreach (var textView in textViews)
            {
                Android.Text.Util.Linkify.AddLinks(textView, linkifyMask);
                textView.MovementMethod = movementMethod;
            }
            return movementMethod;
        }

        public BetterLinkMovementMethod SetOnLinkClickListener(IOnLinkClickListener onLinkClickListener)
        {
            _onLinkClickListener = onLinkClickListener;
            return this;
        }

        public override bool OnLinkClicked(TextView widget, string url)
        {
            return _onLinkClickListener?.OnClick(widget, url) == true || base.OnLinkClicked(widget, url);
        }
    }
}
