/*
 * Converts a bound value to an Android view visibility for layout bindings; ConvertBack throws, so
 * only one-way bindings work.
 */
using System;
using System.Globalization;
using Android.Views;
using Codon.MissingTypes.System.Windows.Data;

namespace Quaterio.Droid.Converters
{
    /// <summary>
    /// true maps to Visible and false to Gone.
    /// </summary>
    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Gone rather than Invisible, so a hidden view takes no layout space;
            // System.Convert.ToBoolean reads null as false, which hides the view.
            return System.Convert.ToBoolean(value) ? ViewStates.Visible : ViewStates.Gone;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
