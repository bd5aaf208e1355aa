/*
 * Turns a boolean binding value into a pause icon for true and a play icon for false; reverse
 * conversion is not supported.
 */
using System;
using System.Globalization;
using Android.Graphics.Drawables;
using Codon.MissingTypes.System.Windows.Data;
using Quaterio.Droid.Views;

namespace Quaterio.Droid.Converters
{
    public class BoolToPlayPauseConverter : IValueConverter
    {
        /// <summary>
        /// Shared by all converter instances, loaded on the first Convert call and reused
        /// afterwards.
        /// </summary>
        private static Drawable _playDrawable;
        private static Drawable _pauseDrawable;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (_playDrawable == null)
            {
                _playDrawable = DrawableHelper.GetDrawable(Quaterio.Droid.Resource.Drawable.ic_play_circle_fill_24dp);
            }
            if (_pauseDrawable == null)
            {
                _pauseDrawable = DrawableHelper.GetDrawable(Quaterio.Droid.Resource.Drawable.ic_pause_circle_fill_24dp);
            }

            // A null value converts to false and shows the play icon; a string must read true or
            // false, or Convert throws.
            var selected = System.Convert.ToBoolean(value);
            if (selected)
            {
                return _pauseDrawable;
            }
            else
            {
                return _playDrawable;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
