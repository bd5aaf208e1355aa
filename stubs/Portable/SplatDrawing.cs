// Stand-in for Splat's drawing part (Splat.Drawing): IBitmap, BitmapLoader and the platform loader registration.
// Nothing is decoded or drawn.
using System.IO;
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
    }

    public class StandInBitmapLoader : IBitmapLoader
    {
        public Task<IBitmap> Load(Stream sourceStream, float? desiredWidth, float? desiredHeight)
        {
            return Task.FromResult<IBitmap>(new StandInBitmap());
        }
    }
}
