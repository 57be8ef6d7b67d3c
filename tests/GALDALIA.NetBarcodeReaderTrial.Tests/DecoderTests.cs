using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using GALDALIA.NetBarcodeReaderTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.All;
using Xunit;

namespace GALDALIA.NetBarcodeReaderTrial.Tests
{
    // Each symbology the type flags offer, read from images made by the project's own generator (the WinForms
    // library) or, for AusPost, which it does not make, drawn here. The generator stamps its trial text over
    // the symbol on about every second render, so a read is tried on up to 12 fresh renders.
    public class DecoderTests
    {
        // The generator's engine renderer (internal): type codes are its own (5 Code 93, 22 Code 128, ...). Bars are
        // 2 px wide (OneCode's 3 px), with no text under them.
        static readonly Type Engine = typeof(All1D).Assembly.GetType("GALDALIA.NetWinBarcodeGeneratorTrial.Resources.E00");

        static Bitmap Render(int type, string data)
        {
            object renderer = Activator.CreateInstance(Engine, true);
            foreach (var setting in new object[][] { new object[] { "setType", type }, new object[] { "setData", data },
                new object[] { "setBarWidth", type == 36 ? 3f : 2f }, new object[] { "setBarHeight", 60f }, new object[] { "setShowText", false } })
                Engine.GetMethod((string)setting[0], new[] { setting[1].GetType() }).Invoke(renderer, new[] { setting[1] });
            return (Bitmap)Engine.GetMethod("renderBarcode", Type.EmptyTypes).Invoke(renderer, null);
        }

        static string[] Read(Bitmap image, int type)
        {
            image.SetResolution(96, 96);
            return K00.read(image, type);
        }

        static void AssertReads(Func<Bitmap> render, int type, params string[] expected)
        {
            string[] read = null;
            for (int attempt = 0; attempt < 12; attempt++)
            {
                using (Bitmap image = render())
                    read = Read(image, type);
                if (read != null && read.SequenceEqual(expected))
                    return;
            }
            Assert.Equal(expected, read);
        }

        [Theory]
        [InlineData(22, "Code 128", 1, "BCTrialode 128")]
        [InlineData(22, "12345678ab", 1, "BCTrial2345678ab")] // code set C, then B
        [InlineData(5, "Code 93", 512, "BCTrialode 93")] // lower case through the (+) shift
        [InlineData(40, "01234567890", 8, "BCTrial12345678905")]
        [InlineData(43, "123456", 16, "BCTrial234565")]
        [InlineData(7, "1234567", 2, "BCTrial2345670")]
        [InlineData(19, "1234567890", 64, "BCTrial234567890")]
        [InlineData(38, "12345678901", 4096, "BCTrial2345678901")]
        [InlineData(37, "12345678901", 8192, "BCTrial2345678901")]
        [InlineData(39, "SN34RD1A", 16384, "BCTrialN34RD1A")]
        [InlineData(36, "01234567094987654321", 65536, "BCTrial1234567094987654321")]
        [InlineData(36, "53379777234994544928", 65536, "BCTrial3379777234994544928")] // a character inverted to 11 of 13 bars
        public void LinearSymbologiesAreRead(int engineType, string data, int readerType, string expected)
        {
            AssertReads(() => Render(engineType, data), readerType, expected);
        }

        [Fact]
        public void Pdf417IsRead()
        {
            AssertReads(() => new NetWinBarcodeGeneratorTrial.Pdf417.Pdf417 { SetData = "PDF417 text 123", SetX = 2 }.GenerateBarcode(),
                K00.PDF417, "BCTrialDF417 text 123");
        }

        [Fact]
        public void CompactPdf417WithoutStopPatternIsRead()
        {
            AssertReads(() => new NetWinBarcodeGeneratorTrial.Pdf417.Pdf417 { SetData = "COMPACT", Pdf417Compact = true, SetX = 2 }.GenerateBarcode(),
                K00.PDF417, "BCTrialOMPACT");
        }

        [Theory]
        [InlineData(RotateFlipType.Rotate90FlipNone)]
        [InlineData(RotateFlipType.Rotate180FlipNone)]
        [InlineData(RotateFlipType.Rotate270FlipNone)]
        public void TurnedPdf417IsRead(RotateFlipType turn)
        {
            AssertReads(() =>
            {
                Bitmap image = new NetWinBarcodeGeneratorTrial.Pdf417.Pdf417 { SetData = "TURNED", SetX = 2 }.GenerateBarcode();
                image.RotateFlip(turn);
                return image;
            }, K00.PDF417, "BCTrialURNED");
        }

        // A photo-like JPEG file: the symbol twice as large, lit ever less towards the left (two fifths of the
        // light at the left edge), with grey noise and strong compression.
        [Fact]
        public void PhotoWithUnevenLightingIsRead()
        {
            string file = Path.Combine(Path.GetTempPath(), "photo-" + Guid.NewGuid() + ".jpg");
            using (Bitmap symbol = Render(5, "Code 93"))
            using (var photo = new Bitmap(symbol.Width * 2 + 80, symbol.Height * 2 + 80, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(photo))
                {
                    g.Clear(Color.White);
                    g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    g.DrawImage(symbol, 40, 40, symbol.Width * 2, symbol.Height * 2);
                }
                var noise = new Random(1);
                for (int y = 0; y < photo.Height; y++)
                    for (int x = 0; x < photo.Width; x++)
                    {
                        double light = 0.4 + 0.6 * x / photo.Width;
                        int grey = Math.Max(0, Math.Min(255, (int)(photo.GetPixel(x, y).GetBrightness() * 216 * light) + 25 + noise.Next(-25, 26)));
                        photo.SetPixel(x, y, Color.FromArgb(grey, grey, grey));
                    }
                var quality = new EncoderParameters(1);
                quality.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 40L);
                photo.Save(file, ImageCodecInfo.GetImageEncoders().First(codec => codec.MimeType == "image/jpeg"), quality);
            }
            try
            {
                Assert.Equal(new[] { "BCTrialode 93" }, K00.read(file, K00.CODE93));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void QrcodeOfVersion7IsRead()
        {
            string text = "VERSION 7 HAS TWO VERSION BLOCKS AND SIX ALIGNMENT PATTERNS";
            AssertReads(() => new Qrcode { SetData = text, SetQrcodeVersion = QrcodeVersion.Version7 }.GenerateBarcode(),
                K00.QRCODE, "BCTrial" + text.Substring(1));
        }

        [Fact]
        public void DatamatrixIsRead()
        {
            AssertReads(() => new Datamatrix { SetData = "Data Matrix 2024" }.GenerateBarcode(), K00.DATAMATRIX, "BCTrialata Matrix 2024");
        }

        [Fact]
        public void DatamatrixTextModeKeepsBraces()
        {
            AssertReads(() => new Datamatrix { SetData = "ab{c}~", SetEncodingMode = DatamatrixEncodingMode.Text }.GenerateBarcode(),
                K00.DATAMATRIX, "BCTrialb{c}~");
        }

        // AusPost 4-state bars: 0 full, 1 ascender, 2 descender, 3 tracker.
        static Bitmap AusPost(int[] bars)
        {
            var image = new Bitmap(bars.Length * 6 + 60, 60, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                for (int i = 0; i < bars.Length; i++)
                {
                    int top = bars[i] < 2 ? 18 : 26, bottom = bars[i] % 2 == 0 ? 42 : 34;
                    g.FillRectangle(Brushes.Black, 30 + i * 6, top, 3, bottom - top);
                }
            }
            return image;
        }

        // Multiplication in GF(64) with x^6 + x + 1, the field of the AusPost Reed-Solomon parity.
        static int Multiply(int a, int b)
        {
            int product = 0;
            for (; b > 0; b >>= 1, a = (a << 1) ^ ((a & 32) != 0 ? 67 : 0))
                if ((b & 1) != 0) product ^= a;
            return product;
        }

        [Fact]
        public void AusPostStandardCustomerBarcodeIsRead()
        {
            // FCC 11 and DPID 39987520 as pairs of bars (N table), a filler bar, then 4 parity symbols of 3 bars.
            string[] table = { "00", "01", "02", "10", "11", "12", "20", "21", "22", "30" };
            string data = string.Concat("1139987520".Select(c => table[c - '0'])) + "3";
            int[] symbols = Enumerable.Range(0, 7).Select(i => (data[i * 3] - '0') * 16 + (data[i * 3 + 1] - '0') * 4 + data[i * 3 + 2] - '0').ToArray();
            int[] generator = { 1 };
            for (int i = 1, root = 2; i <= 4; i++, root = Multiply(root, 2))
                generator = generator.Concat(new[] { 0 }).Select((c, k) => c ^ (k > 0 ? Multiply(generator[k - 1], root) : 0)).ToArray();
            int[] parity = new int[4];
            foreach (int symbol in symbols)
            {
                int feedback = symbol ^ parity[0];
                parity = parity.Skip(1).Concat(new[] { 0 }).Select((p, k) => p ^ Multiply(feedback, generator[k + 1])).ToArray();
            }
            string bars = "13" + data + string.Concat(parity.Select(p => "" + p / 16 + p / 4 % 4 + p % 4)) + "13";
            Assert.Equal(new[] { "BCTrial139987520" + string.Concat(parity.Select(p => p.ToString("00"))) },
                Read(AusPost(bars.Select(c => c - '0').ToArray()), K00.AUPOST));
        }

        [Fact]
        public void ImageWithTwoSymbologiesGivesBoth()
        {
            AssertReads(() =>
            {
                var image = new Bitmap(700, 400, PixelFormat.Format24bppRgb);
                using (Graphics g = Graphics.FromImage(image))
                using (Bitmap code128 = Render(22, "FIRST"))
                using (Bitmap pdf417 = new NetWinBarcodeGeneratorTrial.Pdf417.Pdf417 { SetData = "SECOND", SetX = 2 }.GenerateBarcode())
                {
                    g.Clear(Color.White);
                    g.DrawImage(code128, 20, 20);
                    g.DrawImage(pdf417, 250, 180);
                }
                return image;
            }, K00.CODE128 | K00.PDF417, "BCTrialIRST", "SECOND");
        }
    }
}
