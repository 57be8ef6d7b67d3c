using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using GALDALIA.NetWinBarcodeGeneratorTrial.All;
using Xunit;
using K00 = GALDALIA.NetBarcodeReaderTrial.Native.K00;
using Renderer = GALDALIA.NetWinBarcodeGeneratorTrial.Resources.E00;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Tests
{
    public class OneDimensionalTests
    {
        // Bar and space widths in modules, from the symbologies' tables: the reader reads Codabar only with K00.All set, and a
        // read-back can't tell which Code 128 set holds the data.
        private const string Code128SetC1234 = "211232" + "112232" + "131123" + "121241" + "2331112"; // start C, 12, 34, check 82, stop
        private const string CodabarA1A = "1133131" + "1" + "1111331" + "1" + "1133131"; // A, gap, 1, gap, A (wide = 3)

        // Widths in modules of the runs along a row (by default halfway down, below the trial stamp), first bar to last.
        private static string Modules(Bitmap image, int moduleWidth, int y = -1)
        {
            List<int> runs = UpceTests.RunsAlongRow(image, y < 0 ? image.Height / 2 : y);
            return string.Concat(runs.ConvertAll(r => r % moduleWidth == 0 ? (r / moduleWidth).ToString() : "(" + r + "px)"));
        }

        // Checks a rendering: reader type 0 compares the bar pattern, else the image is read back. The trial stamp
        // covers the symbol's corner on about every second render, so a read is tried on fresh renders.
        private static void AssertRenders(Func<Bitmap> render, int readerType, string expected)
        {
            string[] read = null;
            for (int attempt = 0; attempt < 10; attempt++)
            {
                using (Bitmap image = render())
                {
                    if (readerType == 0)
                    {
                        Assert.Equal(expected, Modules(image, 2));
                        return;
                    }
                    read = K00.read(image, readerType);
                    if (read != null && read.Length == 1 && read[0] == expected)
                        return;
                }
            }
            Assert.Equal(new[] { expected }, read);
        }

        private static Bitmap Load(byte[] bytes)
        {
            return new Bitmap(new MemoryStream(bytes));
        }

        // On Mono a new Bitmap has resolution 0, which the reader cannot copy.
        private static Bitmap NewBitmap(int width, int height)
        {
            var image = new Bitmap(width, height);
            image.SetResolution(96, 96);
            return image;
        }

        private static Bitmap Render(int type, string data, string supplement = "")
        {
            var renderer = new Renderer();
            renderer.setType(type);
            renderer.setData(data);
            renderer.setSData(supplement);
            renderer.setBarWidth(2);
            renderer.setBarHeight(60);
            renderer.setShowText(type != 39); // the reader takes the text under 4-state bars for bars
            renderer.setExceptionMode(2);
            renderer.setExceptionMessage("Invalid Settings");
            return renderer.renderBarcode();
        }

        [Fact]
        public void SymbologyClassesRenderTheirBarcodes()
        {
            // The reader puts its trial mark in place of the first character.
            AssertRenders(() => new Ean13.Ean13().GenerateBarcode(), K00.EAN13, "BCTrial234567890128");
            AssertRenders(() => new Ean8.Ean8().GenerateBarcode(), K00.EAN8, "BCTrial2345670");
            AssertRenders(() => new Code39.Code39 { SetData = "CODE-39" }.GenerateBarcode(), K00.CODE39, "BCTrialODE-39");
            AssertRenders(() => new Planet.Planet { SetX = 2 }.GenerateBarcode(), K00.PLANET, "BCTrial2345678901");
            AssertRenders(() => new Code128.Code128 { SetData = "Code 128", SetX = 2 }.GenerateBarcode(), K00.CODE128, "BCTrialode 128");
        }

        [Fact]
        public void ControlsPaintInAFormAndSaveTheirBarcodes()
        {
            var cases = new List<Tuple<Control, Action<Stream>, int, string>>();
            void Add<T>(T control, Action<T, Stream> save, int readerType, string expected) where T : Control
            {
                cases.Add(Tuple.Create<Control, Action<Stream>, int, string>(control, s => save(control, s), readerType, expected));
            }
            Add(new BCWinEan13 { SetData = "400638133393", SetX = 2, SetImageFormat = ImageFormat.Png }, (c, s) => c.SaveAsImage(s), K00.EAN13, "BCTrial006381333931");
            Add(new BCWinEan8 { SetData = "9638507", SetX = 2, SetImageFormat = ImageFormat.Png }, (c, s) => c.SaveAsImage(s), K00.EAN8, "BCTrial6385074");
            Add(new BCWinCode39 { SetData = "WIN 39", SetX = 2, SetImageFormat = ImageFormat.Png }, (c, s) => c.SaveAsImage(s), K00.CODE39, "BCTrialIN 39");
            Add(new BCWinCode128 { SetData = "Win 128", SetX = 2, SetImageFormat = ImageFormat.Png }, (c, s) => c.SaveAsImage(s), K00.CODE128, "BCTrialin 128");
            Add(new BCWinPlanet { SetData = "98765432109", SetX = 2, SetImageFormat = ImageFormat.Png }, (c, s) => c.SaveAsImage(s), K00.PLANET, "BCTrial8765432109");
            Add(new BCWin1DBarcode { SetType = LinearType.Interleaved25, SetData = "5678", SetX = 2, SetImageFormat = ImageFormat.Png },
                (c, s) => c.SaveAsImage(s), K00.INTERLEAVED25, "BCTrial678");
            using (var form = new Form { ClientSize = new Size(800, 600) })
            {
                // Side by side, so that each control is shown and paints (and sizes) itself.
                var panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                foreach (var c in cases)
                    panel.Controls.Add(c.Item1);
                form.Show();
                Application.DoEvents();
                foreach (var c in cases)
                {
                    Control control = c.Item1;
                    AssertRenders(() =>
                    {
                        var shot = NewBitmap(control.Width, control.Height);
                        control.DrawToBitmap(shot, new Rectangle(0, 0, control.Width, control.Height));
                        return shot;
                    }, c.Item3, c.Item4);
                    AssertRenders(() =>
                    {
                        var saved = new MemoryStream();
                        c.Item2(saved);
                        return Load(saved.ToArray());
                    }, c.Item3, c.Item4);
                }
                form.Close();
            }
        }

        [Fact]
        public void All1DWritesFileStreamBytesAndGraphics()
        {
            var all = new All1D { SetData = "ALL 1D", SetX = 2, SetImageFormat = ImageFormat.Png };
            string file = Path.GetTempFileName();
            try
            {
                AssertRenders(() => { all.GenerateBarcode(file); return Load(File.ReadAllBytes(file)); }, K00.CODE39, "BCTrialLL 1D");
            }
            finally
            {
                File.Delete(file);
            }
            AssertRenders(() => { var s = new MemoryStream(); all.GenerateBarcode(s); return Load(s.ToArray()); }, K00.CODE39, "BCTrialLL 1D");
            AssertRenders(() => Load(all.GenerateasBytes()), K00.CODE39, "BCTrialLL 1D");
            AssertRenders(() =>
            {
                var page = NewBitmap(400, 200);
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    all.GenerateBarcode(g);
                }
                Assert.InRange(all.GetBarcodeWidthinPixel(), 100, 400);
                Assert.InRange(all.GetBarcodeHeightinPixel(), 90, 200);
                return page;
            }, K00.CODE39, "BCTrialLL 1D");
        }

        // One type of each encoder family: EAN/UPC, Code 128, Codabar, 2 of 5, postal (Code 39 is All1D's default above).
        // Reader types (K00): CODE128 1, UPCA 8, INTERLEAVED25 64, POSTNET 4096, ONECODE 65536; 0 = bar pattern.
        // Code 128 set C pads an odd count of digits with a leading zero, which the trial mark then replaces.
        [Theory]
        [InlineData(LinearType.Upca, "01234567890", 8, "BCTrial12345678905")]
        [InlineData(LinearType.Code128SetC, "1234", 0, Code128SetC1234)]
        [InlineData(LinearType.Code128SetC, "12345", 1, "BCTrial12345")]
        [InlineData(LinearType.Codabar, "1", 0, CodabarA1A)]
        [InlineData(LinearType.Itf14, "1234567890123", 64, "BCTrial2345678901231")]
        [InlineData(LinearType.Postnet, "12345678901", 4096, "BCTrial2345678901")]
        [InlineData(LinearType.Onecode, "01234567094987654321", 65536, "BCTrial1234567094987654321")]
        public void All1DRendersOneTypeOfEachEncoderFamily(LinearType type, string data, int readerType, string expected)
        {
            float x = type == LinearType.Onecode ? 3 : 2;
            AssertRenders(() => new All1D { SetType = type, SetData = data, SetX = x }.GenerateBarcode(), readerType, expected);
        }

        // Engine encoders that no public class names: Code 39 extended, Code 93, Leitcode, ISSN + 2 and + 5, RM4SCC
        // (RSS-14 stacked below).
        // Reader types (K00): CODE39EX 262144, CODE93 512, INTERLEAVED25 64, EAN13 4 (the main part), RM4SCC 16384.
        [Theory]
        [InlineData(4, "Code39 ext!", "", 262144, "BCTrialode39 ext!")]
        [InlineData(5, "CODE 93", "", 512, "BCTrialODE 93")]
        [InlineData(21, "1234567890123", "", 64, "BCTrial2345678901236")]
        [InlineData(16, "123456789", "12", 4, "BCTrial771234567898")]
        [InlineData(47, "123456789", "12345", 4, "BCTrial771234567898")]
        [InlineData(39, "SN34RD1A", "", 16384, "BCTrialN34RD1A")]
        public void EngineEncodersRenderTheirSymbology(int type, string data, string supplement, int readerType, string expected)
        {
            AssertRenders(() => Render(type, data, supplement), readerType, expected);
        }

        [Fact]
        public void Rss14StackedRowsHoldTheHalvesOfTheLinearSymbol()
        {
            using (Bitmap linear = Render(48, "00012345678905"))
            using (Bitmap stacked = Render(49, "00012345678905"))
            {
                // Rows of 60 pixels, a separator of 2 between them; sampled below the trial stamp.
                string top = Modules(stacked, 2, 45), bottom = Modules(stacked, 2, stacked.Height - 15);
                // The top row ends with a guard bar, the bottom row begins with a guard bar and space.
                Assert.Equal(Modules(linear, 2), top.Substring(0, top.Length - 1) + bottom.Substring(2));
            }
        }

        [Fact]
        public void FiveDigitAddOnWithChecksumSevenEndsInOddParity()
        {
            // "00009": checksum (9 * 3) % 10 = 7, parity OEOEO; the last digit 9 in odd parity is space 3, bar 1, space 1, bar 2.
            using (Bitmap image = Render(47, "123456789", "00009"))
                Assert.EndsWith("3112", Modules(image, 2));
        }

        [Fact]
        public void Code128RendersAfterGs1128AndOfOneControlCharacter()
        {
            // A renderer reused after GS1-128 does not keep its forced FNC1.
            var renderer = new Renderer();
            renderer.setBarWidth(2);
            renderer.setBarHeight(60);
            renderer.setExceptionMode(2);
            renderer.setExceptionMessage("Invalid Settings");
            renderer.setType(26);
            renderer.setData("(01)12345678901231");
            renderer.renderBarcode().Dispose();
            renderer.setType(22);
            renderer.setData("Code 128");
            AssertRenders(() => renderer.renderBarcode(), K00.CODE128, "BCTrialode 128");
            // A lone TAB: start B, Code A, HT, check, stop; not the "Invalid Settings" notice.
            using (Bitmap image = Render(22, "\t"))
                Assert.Equal("211214" + "311141" + "142112" + "112133" + "2331112", Modules(image, 2));
        }

        [Fact]
        public void BadInputGivesTheInvalidSettingsNotice()
        {
            var images = new List<Bitmap>
            {
                new Ean13.Ean13 { SetData = "12345678901" }.GenerateBarcode(), // 11 digits
                new Code39.Code39 { SetData = "code39" }.GenerateBarcode(),    // lower case
                new All1D { SetType = LinearType.Onecode, SetData = "012345670949876543210" }.GenerateBarcode(), // 21 digits
                Render(4, "Code39 \u00e9"),                                    // not ASCII
                Render(39, "SN34-RD1A"),                                       // '-' is no RM4SCC character
            };
            foreach (Bitmap image in images)
            {
                // No column is dark for the height of a bar: the image holds only the notice (and maybe the stamp).
                for (int x = 0; x < image.Width; x++)
                {
                    int dark = 0;
                    for (int y = 0; y < image.Height; y++)
                        if (UpceTests.IsBlack(image.GetPixel(x, y))) dark++;
                    Assert.True(dark < 30, "bar found at column " + x);
                }
                image.Dispose();
            }
        }
    }
}
