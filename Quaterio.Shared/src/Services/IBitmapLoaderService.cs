/*
 * Turns image bytes into a Splat bitmap, optionally at desired dimensions.
 */
using System.Threading.Tasks;
using Splat;

namespace Quaterio.Shared.Services
{
    public interface IBitmapLoaderService
    {
        Task<IBitmap> Load(byte[] imageArray, float? desiredWidth, float? desiredHeight);
    }
}
