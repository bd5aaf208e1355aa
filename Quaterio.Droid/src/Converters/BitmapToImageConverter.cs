using System;
using System.Globalization;
using Codon.MissingTypes.System.Windows.Data;
using Splat;

namespace Quaterio.Droid.Converters
{
    /// <summary>
    /// Maps a loaded IBitmap to the drawable an ImageView shows; null gives no image.
    /// </summary>
    public class BitmapToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as IBitmap)?.ToNative();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
