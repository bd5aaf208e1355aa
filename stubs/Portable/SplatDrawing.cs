// Stand-in for Splat's drawing part (Splat.Drawing): IBitmap, BitmapLoader and the platform loader registration.
// Nothing is decoded or drawn; a PNG's title (its tEXt chunk "Title") names the bitmap.
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Splat
{
    public interface IBitmap
    {
    }

    public interface IBitmapLoader
    {
        Task<IBitmap> Load(Stream sourceStream, float? desiredWidth, float? desiredHeight);
    }

    public static class BitmapLoader
    {
        public static IBitmapLoader Current { get; set; }
    }

    public static class ServiceLocationDrawingInitialization
    {
        public static void RegisterPlatformBitmapLoader(this IMutableDependencyResolver resolver)
        {
            BitmapLoader.Current = new StandInBitmapLoader();
        }
    }

    public class StandInBitmap : IBitmap
    {
        private readonly string _title;

        internal StandInBitmap(string title)
        {
            _title = title;
        }

        public override string ToString() => _title ?? "bitmap";
    }

    public class StandInBitmapLoader : IBitmapLoader
    {
        public Task<IBitmap> Load(Stream sourceStream, float? desiredWidth, float? desiredHeight)
        {
            return Task.FromResult<IBitmap>(new StandInBitmap(ReadTitle(sourceStream)));
        }

        /// <summary>The PNG chunks are length (big-endian), type, data and CRC, after an 8-byte signature.</summary>
        private static string ReadTitle(Stream stream)
        {
            var reader = new BinaryReader(stream);
            if (reader.ReadBytes(8).Length < 8)
                return null;
            while (stream.Position + 8 <= stream.Length)
            {
                var length = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(reader.ReadBytes(4));
                var type = Encoding.ASCII.GetString(reader.ReadBytes(4));
                var data = reader.ReadBytes(length);
                reader.ReadBytes(4);
                var text = Encoding.Latin1.GetString(data).Split('\0');
                if (type == "tEXt" && text[0] == "Title" && text.Length > 1)
                    return text[1];
            }
            return null;
        }
    }
}
