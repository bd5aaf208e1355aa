using System;
using System.Drawing;

namespace Quaterio.Shared.Tools
{
    public static class ColorModifier
    {
        /// <summary>The colour a fifth of the way towards black (darker) or white (lighter).</summary>
        public static Color GetModifiedColor(Color color, bool isDarker)
        {
            Func<int, int> shift = c => isDarker ? c * 4 / 5 : c + (255 - c) / 5;
            return Color.FromArgb(color.A, shift(color.R), shift(color.G), shift(color.B));
        }
    }
}
