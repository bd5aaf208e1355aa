using System;
using System.Globalization;
using Android.Views;
using Codon.MissingTypes.System.Windows.Data;

namespace Quaterio.Droid.Converters
{
    /// <summary>
    /// true maps to Gone and false to Visible.
    /// </summary>
    public class BoolToCollapsedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToBoolean(value) ? ViewStates.Gone : ViewStates.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
