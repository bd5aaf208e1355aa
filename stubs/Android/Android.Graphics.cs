// Stands in for Mono.Android's Android.Graphics (+ .Drawables): colours, and the drawing types custom
// views name (nothing is drawn). A drawable only remembers the resource it came from.
namespace Android.Graphics
{
    public struct Color
    {
        private readonly int _argb;

        public Color(int argb)
        {
            _argb = argb;
        }

        public byte A => (byte)(_argb >> 24);

        public byte R => (byte)(_argb >> 16);

        public byte G => (byte)(_argb >> 8);

        public byte B => (byte)_argb;

        public static Color Transparent => new Color(0);

        public static Color Black => new Color(unchecked((int)0xFF000000));

        public static Color White => new Color(unchecked((int)0xFFFFFFFF));

        public static Color Argb(int alpha, int red, int green, int blue)
        {
            return new Color((alpha & 0xFF) << 24 | (red & 0xFF) << 16 | (green & 0xFF) << 8 | (blue & 0xFF));
        }

        public int ToArgb() => _argb;

        public static implicit operator int(Color color) => color._argb;

        public override string ToString() => "#" + _argb.ToString("X8");
    }

    public sealed class Canvas : Java.Lang.Object
    {
        public void DrawPath(Path path, Paint paint)
        {
        }
    }

    public sealed class Path : Java.Lang.Object
    {
        /// <summary>
        /// No points are recorded here, so a path stays empty; Android's Path adds the line to its
        /// contour.
        /// </summary>
        public void LineTo(float x, float y)
        {
        }

        public void Close()
        {
        }
    }

    public sealed class Paint : Java.Lang.Object
    {
        public Color Color { get; set; }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        internal Drawable(string name)
        {
            Name = name;
        }

        internal string Name { get; }

        public override string ToString() => Name;
    }
}
