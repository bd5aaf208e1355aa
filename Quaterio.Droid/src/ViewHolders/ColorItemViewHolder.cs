/*
 * Holds one colour bar view in a Java-side object.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Java.Lang;

namespace Quaterio.Droid.ViewHolders
{
    public class ColorItemViewHolder : Object
    {

        public View ColorBar { get; set; }

    }

}
