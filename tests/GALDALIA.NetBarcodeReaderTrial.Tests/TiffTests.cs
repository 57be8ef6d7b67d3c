using System;
using System.Drawing;
using System.IO;
using System.Linq;
using GALDALIA.NetBarcodeReaderTrial.Native;
using Xunit;

namespace GALDALIA.NetBarcodeReaderTrial.Tests
{
    // K00.read on multi-page TIFF files: System.Drawing reads them frame by frame; a TIFF it cannot
    // open goes to the reader's own codec (K00.LoadTiffPages -> B00 -> the TIFF decoder B06).
    public class TiffTests
    {
        const string First = "4006381333931", Second = "9780201379624";
        static readonly string[] BothCodes = { "BCTrial006381333931", "BCTrial780201379624" };

        // The page that Page(Second) gives, coded CCITT Group 4 (T.6) by libtiff.
        static readonly byte[] SecondGroup4 = Convert.FromBase64String("IHGIwIYI0j0Yjwh6PEYjwh4j0YjEYiRGI0jwhiPRiJBGCPRgQ9GL" + new string('/', 294) + "8AEAE=");

        // One bilevel EAN-13 page, 30 rows: modules 3 pixels wide between quiet zones of 10 modules,
        // bars 0 bits and the background 1 bits.
        static byte[] Page(string digits, out int width)
        {
            string modules = ReaderTests.Ean13(digits);
            width = (modules.Length + 20) * 3;
            int rowBytes = (width + 7) / 8;
            byte[] strip = new byte[rowBytes * 30];
            for (int y = 0; y < 30; y++)
                for (int x = 0; x < width; x++)
                {
                    int m = x / 3 - 10;
                    if (m < 0 || m >= modules.Length || modules[m] == '0') strip[y * rowBytes + x / 8] |= (byte)(128 >> x % 8);
                }
            return strip;
        }

        // The page that Page gives, one byte a pixel: 255 for the background, 0 for bars.
        static byte[] GrayPage(string digits, out int width)
        {
            byte[] page = Page(digits, out width);
            byte[] gray = new byte[width * 30];
            for (int pixel = 0; pixel < gray.Length; pixel++)
                if ((page[pixel / width * ((width + 7) / 8) + pixel % width / 8] & (128 >> pixel % width % 8)) != 0) gray[pixel] = 255;
            return gray;
        }

        // Writes a little-endian TIFF of pages 30 rows high, one strip each: (compression, width, strip). With planes
        // above 1 the strip holds that many planes one after the other (planar configuration 2).
        static string WriteTiff(int photometric, int bits, int samples, int planes, params Tuple<int, int, byte[]>[] pages)
        {
            var output = new MemoryStream();
            var writer = new BinaryWriter(output);
            writer.Write(new byte[] { (byte)'I', (byte)'I', 42, 0, 0, 0, 0, 0 });
            long link = 4;
            foreach (var page in pages)
            {
                long strip = output.Position;
                writer.Write(page.Item3);
                int planeLength = page.Item3.Length / planes;
                long offsets = output.Position;
                for (int p = 0; p < planes; p++) writer.Write((int)strip + p * planeLength);
                long lengths = output.Position;
                for (int p = 0; p < planes; p++) writer.Write(planeLength);
                long directory = output.Position;
                output.Position = link;
                writer.Write((int)directory);
                output.Position = directory;
                // tag, count, value (or where the values stand when there are several)
                int[,] tags = { { 256, 1, page.Item2 }, { 257, 1, 30 }, { 258, 1, bits }, { 259, 1, page.Item1 }, { 262, 1, photometric },
                    { 273, planes, planes == 1 ? (int)strip : (int)offsets }, { 277, 1, samples }, { 278, 1, 30 },
                    { 279, planes, planes == 1 ? planeLength : (int)lengths }, { 284, 1, planes == 1 ? 1 : 2 } };
                writer.Write((short)tags.GetLength(0));
                for (int i = 0; i < tags.GetLength(0); i++)
                {
                    writer.Write((short)tags[i, 0]);
                    writer.Write((short)4);
                    writer.Write(tags[i, 1]);
                    writer.Write(tags[i, 2]);
                }
                link = output.Position;
                writer.Write(0);
            }
            string file = Path.Combine(Path.GetTempPath(), "pages-" + Guid.NewGuid() + ".tif");
            File.WriteAllBytes(file, output.ToArray());
            return file;
        }

        static Tuple<int, int, byte[]> Uncompressed(string digits)
        {
            int width;
            byte[] strip = Page(digits, out width);
            return Tuple.Create(1, width, strip);
        }

        static string[] ReadAndDelete(string file)
        {
            try
            {
                return K00.read(file, K00.EAN13);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ReadsEachPageOfTiffThroughSystemDrawing()
        {
            // Photometric 1 (black is zero): System.Drawing opens it and the reader takes frame by frame.
            Assert.Equal(BothCodes, ReadAndDelete(WriteTiff(1, 1, 1, 1, Uncompressed(First), Uncompressed(Second))));
        }

        [Fact]
        public void ReadsEachPageThroughOwnCodecWhenSystemDrawingRefusesTiff()
        {
            // Photometric 4 (transparency mask): libgdiplus refuses it, so the pages come from the
            // reader's TIFF decoder, page 1 uncompressed, page 2 through its CCITT Group 4 decoder.
            string file = WriteTiff(4, 1, 1, 1, Uncompressed(First), Tuple.Create(4, 345, SecondGroup4));
            Assert.ThrowsAny<Exception>(() => new Bitmap(file));
            Assert.Equal(BothCodes, ReadAndDelete(file));
        }

        // 16-bit samples, little-endian: each sample's high byte is the second. Bars are 0x00FF and spaces 0xFF00,
        // so the low bytes hold the page inverted. Photometric 4 again keeps System.Drawing out.
        [Theory]
        [InlineData(1)]
        [InlineData(3)]
        public void ReadsSixteenBitLittleEndianSamplesThroughOwnCodec(int samples)
        {
            int width;
            byte[] gray = GrayPage(First, out width);
            byte[] strip = new byte[gray.Length * samples * 2];
            for (int pixel = 0; pixel < gray.Length; pixel++)
                for (int sample = 0; sample < samples; sample++)
                    strip[(pixel * samples + sample) * 2 + (gray[pixel] == 255 ? 1 : 0)] = 255;
            Assert.Equal(new[] { BothCodes[0] }, ReadAndDelete(WriteTiff(4, 16, samples, 1, Tuple.Create(1, width, strip))));
        }

        // 8-bit RGB stored as three planes, each the same gray page.
        [Fact]
        public void ReadsPlanarRgbThroughOwnCodec()
        {
            int width;
            byte[] plane = GrayPage(First, out width);
            byte[] strip = plane.Concat(plane).Concat(plane).ToArray();
            Assert.Equal(new[] { BothCodes[0] }, ReadAndDelete(WriteTiff(4, 8, 3, 3, Tuple.Create(1, width, strip))));
        }

        [Fact]
        public void TiffThatNoDecoderOpensGivesNoResult()
        {
            string file = Path.Combine(Path.GetTempPath(), "broken-" + Guid.NewGuid() + ".tif");
            File.WriteAllBytes(file, new byte[] { (byte)'X', (byte)'X', 42, 0, 8, 0, 0, 0 });
            Assert.Empty(ReadAndDelete(file));
        }
    }
}
