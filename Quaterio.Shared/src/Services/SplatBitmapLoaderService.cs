/*
 * Decodes image bytes into a platform bitmap through Splat's current BitmapLoader, optionally
 * scaled to the requested width and height.
 */
using Splat;
using System.IO;
using System.Threading.Tasks;

namespace Quaterio.Shared.Services
{
    public class SplatBitmapLoaderService : IBitmapLoaderService
    {
        public async Task<IBitmap> Load(byte[] imageArray, float? desiredWidth, float? desiredHeight)
        {
            using (var stream = new MemoryStream(imageArray))
            {
                // The await sits inside the using, so the stream stays open until loading has
                // finished.
                return await BitmapLoader.Current.Load(stream, desiredWidth, desiredHeight);
            }
        }
    }
}
