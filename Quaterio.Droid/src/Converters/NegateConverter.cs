/*
 * Inverts a bound boolean in both directions, so a two-way binding round-trips;
 * System.Convert.ToBoolean reads null as false, so null converts to true.
 */
using System;
using System.Globalization;
using Codon.MissingTypes.System.Windows.Data;

namespace Quaterio.Droid.Converters
{
    public class NegateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !System.Convert.ToBoolean(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !System.Convert.ToBoolean(value);
        }
    }
}
