// Stands in for the lesson media files (dialogue and word audio, covers, portraits, flags, images):
// every audio file is ten seconds of silence and every image one white pixel, titled with its file name.
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Quaterio.LessonServer
{
    public static class BlankMedia
    {
        public static readonly byte[] SilentWav = MakeSilentWav();

        // 8 kHz, 8-bit mono PCM; the value 128 is silence.
        static byte[] MakeSilentWav()
        {
            const int rate = 8000, samples = 80000;
            var wav = new MemoryStream();
            var writer = new BinaryWriter(wav);
            writer.Write("RIFF"u8);
            writer.Write(36 + samples);
            writer.Write("WAVEfmt "u8);
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)1);
            writer.Write(rate);
            writer.Write(rate);
            writer.Write((short)1);
            writer.Write((short)8);
            writer.Write("data"u8);
            writer.Write(samples);
            for (var i = 0; i < samples; i++)
            {
                writer.Write((byte)128);
            }
            return wav.ToArray();
        }

        // 1x1, 8-bit greyscale; the one row is filter byte 0 and the white pixel 255; a tEXt chunk holds the title.
        public static byte[] BlankPng(string title)
        {
            var pixels = new MemoryStream();
            using (var zlib = new ZLibStream(pixels, CompressionLevel.Optimal, true))
            {
                zlib.Write(new byte[] { 0, 255 });
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            WriteChunk(png, "IHDR", new byte[] { 0, 0, 0, 1, 0, 0, 0, 1, 8, 0, 0, 0, 0 });
            WriteChunk(png, "IDAT", pixels.ToArray());
            WriteChunk(png, "tEXt", Encoding.Latin1.GetBytes("Title\0" + title));
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void WriteChunk(Stream png, string type, byte[] data)
        {
            var body = new MemoryStream();
            body.Write(Encoding.ASCII.GetBytes(type));
            body.Write(data);
            var bytes = body.ToArray();
            WriteBigEndian(png, (uint)data.Length);
            png.Write(bytes);
            WriteBigEndian(png, Crc32(bytes));
        }

        static void WriteBigEndian(Stream stream, uint value)
        {
            stream.Write(new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
        }

        static uint Crc32(byte[] bytes)
        {
            var crc = 0xFFFFFFFFu;
            foreach (var b in bytes)
            {
                crc ^= b;
                for (var k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
                }
            }
            return ~crc;
        }
    }
}
