/*
 * Builds an Android color state list from a bound System.Drawing.Color, with full color when the
 * view is enabled and half transparency otherwise. Null or non-color input falls back to a shared
 * all-transparent list. ConvertBack turns a native Android color into a System.Drawing.Color.
 */
using System;
using System.Drawing;
using System.Globalization;
using Android.Content.Res;
using Codon.MissingTypes.System.Windows.Data;
using Splat;

using Color = Android.Graphics.Color;

namespace Quaterio.Droid.Converters
{
    public class ColorToStateListConverter : IValueConverter
    {
        /// <summary>
        /// Order matters: Android uses the first spec that matches the view's state, and a negative
        /// ID means that state is absent.
        /// </summary>
        static int[][] states = { new[] { global::Android.Resource.Attribute.StateEnabled }, // enabled
                          new[] { -global::Android.Resource.Attribute.StateEnabled }, // disabled
                          new[] {-global::Android.Resource.Attribute.StateChecked }, // unchecked
                          new[] { global::Android.Resource.Attribute.StatePressed }  // pressed
                         };

        static int[] colors = { Color.Transparent,
                         Color.Transparent,
                         Color.Transparent,
                         Color.Transparent
                        };

        static ColorStateList stateList = new ColorStateList(states, colors);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
			if (value == null)
			{
                return stateList;
			}

			if (value is System.Drawing.Color)
			{
                var color = ((System.Drawing.Color)value).ToNative();
                // Alpha 128 of 255 is about half opacity; for example R=200, G=10, B=10 gives the
                // other three entries ARGB(128, 200, 10, 10).
                var state = Color.Argb(128, color.R, color.G, color.B);
				int[] colors = { color, state, state, state };
				ColorStateList stateList = new ColorStateList(states, colors);
                return stateList;
			}

            return stateList;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything other than an Android color yields transparent.
            if (value == null)
            {
                return System.Drawing.Color.Transparent;
            }

            if (value is Android.Graphics.Color)
            {
                return ((Android.Graphics.Color)value).FromNative();                
            }

            return System.Drawing.Color.Transparent;
        }
    }
}
