/*
 * Picks a level icon from a space-separated string of difficulty numbers, using the first token
 * that parses as an integer below 11. Missing, empty or unmatched input yields the intermediate
 * icon, and reverse conversion is not supported.
 */
using System;
using System.Globalization;
using Android.Graphics.Drawables;
using Codon.MissingTypes.System.Windows.Data;
using Quaterio.Droid.Views;

namespace Quaterio.Droid.Converters
{
    public class DifficultyToImageConverter : IValueConverter
    {
        /// <summary>
        /// Loaded once on first use and shared by all instances.
        /// </summary>
        private static Drawable LevelBeginnerLight;
        private static Drawable LevelIntermediateLight;
        private static Drawable LevelAdvancedLight;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var level = value as string;

			if (LevelBeginnerLight == null)
			{
                LevelBeginnerLight = DrawableHelper.GetDrawable(Quaterio.Droid.Resource.Drawable.LevelBeginnerLight); 
			}
            if (LevelIntermediateLight == null)
            {
                LevelIntermediateLight = DrawableHelper.GetDrawable(Quaterio.Droid.Resource.Drawable.LevelIntermediateLight); 
            }
            if (LevelAdvancedLight == null)
            {
                LevelAdvancedLight = DrawableHelper.GetDrawable(Quaterio.Droid.Resource.Drawable.LevelAdvancedLight); 
            }

            if (level == null)
            {
                return LevelIntermediateLight;
            }

            var levels = level.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (levels.Length == 0)
			{
                return LevelIntermediateLight;
			}

			// Below 4 is beginner, 4 to 6 intermediate and 7 to 10 advanced; non-numeric tokens
			// and values of 11 or more move on to the next token. For example "12 5" skips 12 and
			// returns intermediate for 5, and "-2" gives beginner.
			foreach (var currentLevelString in levels)
			{
                var currentLevel = 0;
				if (int.TryParse(currentLevelString, out currentLevel))
				{
                    if (currentLevel < 4)
                    {
                        return LevelBeginnerLight;
                    }
					if (currentLevel < 7)
					{
						return LevelIntermediateLight;
					}
					if (currentLevel < 11)
					{
						return LevelAdvancedLight;
					}
				}
			}

            // Reached when no token matched; the drawable is fetched again instead of taken from
            // the cached field.
            return DrawableHelper.GetDrawable(Quaterio.Droid.Resource.Drawable.LevelIntermediateLight);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
