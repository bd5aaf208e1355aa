using System;
using System.Globalization;
using Codon.MissingTypes.System.Windows.Data;

namespace Quaterio.Droid.Converters
{
    /// <summary>
    /// true fades the image as a disabled one; false shows it opaque.
    /// </summary>
    public class BoolToDisabledImageAlpha : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToBoolean(value) ? 100 : 255;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
