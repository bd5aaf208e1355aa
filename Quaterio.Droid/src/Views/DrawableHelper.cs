/*
 * Loads a drawable resource through ContextCompat with the application context, so callers need no
 * activity or view context.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Quaterio.Shared.ViewModel;

namespace Quaterio.Droid.Views
{
    public static class DrawableHelper
    {

        public static Android.Graphics.Drawables.Drawable GetDrawable(int resourceId)
        {

            return AndroidX.Core.Content.ContextCompat.GetDrawable(Android.App.Application.Context, resourceId);
        }
    }


}
