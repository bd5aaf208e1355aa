/*
 * Lets Android's media player read audio or video from a .NET Stream by serving random-access
 * reads through MediaDataSource.
 */
using System.IO;
using Android.Media;

namespace Quaterio.Droid.Tools
{
    public class StreamMediaDataSource : MediaDataSource
    { 
        private Stream data;
        public StreamMediaDataSource(Stream stream)
        {
            data = stream;
        }

        /// <summary>
        /// The stream must support Length and Seek, because ReadAt relies on both.
        /// </summary>
        public override long Size => data.Length;

        public override int ReadAt(long position, byte[] buffer, int offset, int size)
        {
            // -1 tells the player that the stream has ended.
            if (position >= data.Length)
                return -1;

            // Seek and read from our stream into the buffer directly
            data.Seek(position, SeekOrigin.Begin);
            // Read may return fewer bytes than requested; the player calls again with a later
            // position.
            return data.Read(buffer, offset, size);
        }

        public override void Close()
        {
            if (data != null)
            {
                data.Dispose();
                // Clearing the field makes a later Close or Dispose skip the stream, so it is
                // disposed only once.
                data = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (data != null)
            {
                data.Dispose();
                data = null;
            }
        }
    }
}
