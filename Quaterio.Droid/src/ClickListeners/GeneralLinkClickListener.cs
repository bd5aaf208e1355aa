/*
 * Forwards a tapped link's URL to the supplied action, if one was given, and returns true to
 * report the click as handled.
 */
using System;
using Android.Widget;
using Quaterio.Droid.Views;

namespace Quaterio.Droid.ClickListeners
{
    public class GeneralLinkClickListener : BetterLinkMovementMethod.IOnLinkClickListener
    {
        public Action<string> OnClickAction { get; private set; }

        public GeneralLinkClickListener(Action<string> onClickAction) => OnClickAction = onClickAction;

        public bool OnClick(TextView textView, string url)
        {
            OnClickAction?.Invoke(url);
            return true;
        }
    }
}
