using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GALDALIA.NetBarcodeReaderTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.All;
using Xunit;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Tests
{
    // QR Code, Data Matrix and PDF417 through the public classes and controls, read back with the reader library
    // (its trial mark replaces the first character of the first result). The trial stamp, drawn over the symbol's top
    // at random, hides a small QR Code's finder patterns: the QR Codes here are drawn with modules of 8 pixels.
    public class TwoDimensionalTests
    {
        private const string Text = "HELLO WORLD 2D";
        private const string Url = "https://example.org/q?id=42&x=y";

        // The reader copies the image's resolution, which GDI+ refuses when it is 0 (images drawn by hand).
        private static string[] Read(Bitmap image, int type)
        {
            image.SetResolution(96, 96);
            return K00.read(image, type);
        }

        private static Bitmap Paint(Control control)
        {
            using (var form = new Form())
            {
                form.Controls.Add(control);
                form.Show();
                Application.DoEvents();
                // Painting resizes the control to its symbol; the shot is taken at that size.
                control.Refresh();
                Application.DoEvents();
                var shot = new Bitmap(control.Width, control.Height);
                control.DrawToBitmap(shot, new Rectangle(0, 0, control.Width, control.Height));
                form.Close();
                return shot;
            }
        }

        private static Bitmap Saved(Action<Stream> save)
        {
            var stream = new MemoryStream();
            save(stream);
            return new Bitmap(new MemoryStream(stream.ToArray()));
        }

        // Data that begins in byte mode carries the default ECI (1) ahead of its byte segment.
        [Theory]
        [InlineData(Text)]
        [InlineData("abc")]
        [InlineData(Url)]
        public void QrcodeIsReadBackToItsText(string text)
        {
            var qrcode = new Qrcode { SetData = text, SetModuleSize = 8 };
            using (Bitmap image = qrcode.GenerateBarcode())
                Assert.Equal(new[] { "BCTrial" + text.Substring(1) }, Read(image, K00.QRCODE));
        }

        [Fact]
        public void BCWinQrcodePaintsAndSavesAReadableSymbol()
        {
            var control = new BCWinQrcode { SetData = Url, SetModuleSize = 8, SetImageFormat = ImageFormat.Png };
            using (Bitmap shot = Paint(control))
                Assert.Equal(new[] { "BCTrial" + Url.Substring(1) }, Read(shot, K00.QRCODE));
            using (Bitmap saved = Saved(control.SaveAsImage))
                Assert.Equal(new[] { "BCTrial" + Url.Substring(1) }, Read(saved, K00.QRCODE));
        }

        [Fact]
        public void DatamatrixIsReadBackToItsText()
        {
            // 14 ASCII codewords do not fit the default 16x16 (12): the next larger square, 18x18, is used.
            var datamatrix = new Datamatrix { SetData = Text, SetModuleSize = 6 };
            using (Bitmap image = datamatrix.GenerateBarcode())
            {
                Assert.Equal(18 * 6 + 10, image.Width);
                Assert.Equal(new[] { "BCTrial" + Text.Substring(1) }, Read(image, K00.DATAMATRIX));
            }
        }

        [Fact]
        public void BCWinDatamatrixPaintsAndSavesAReadableSymbol()
        {
            var control = new BCWinDatamatrix { SetData = Text, SetModuleSize = 6, SetImageFormat = ImageFormat.Png };
            using (Bitmap shot = Paint(control))
                Assert.Equal(new[] { "BCTrial" + Text.Substring(1) }, Read(shot, K00.DATAMATRIX));
            using (Bitmap saved = Saved(control.SaveAsImage))
                Assert.Equal(new[] { "BCTrial" + Text.Substring(1) }, Read(saved, K00.DATAMATRIX));
        }

        [Theory]
        [InlineData(DatamatrixEncodingMode.C40)]
        [InlineData(DatamatrixEncodingMode.Text)]
        [InlineData(DatamatrixEncodingMode.X12)]
        [InlineData(DatamatrixEncodingMode.Automatic)]
        public void DatamatrixEncodationsAreReadBack(DatamatrixEncodingMode mode)
        {
            var datamatrix = new Datamatrix { SetData = "AB12 CD34", SetEncodingMode = mode, SetModuleSize = 6 };
            using (Bitmap image = datamatrix.GenerateBarcode())
                Assert.Equal(new[] { "BCTrialB12 CD34" }, Read(image, K00.DATAMATRIX));
        }

        // Bar and space widths along a pixel row, from the first dark pixel to the last.
        private static List<int> Runs(Bitmap image, int y)
        {
            var runs = new List<int>();
            int first = -1, last = -1;
            for (int x = 0; x < image.Width; x++)
                if (image.GetPixel(x, y).GetBrightness() < 0.5f) { if (first < 0) first = x; last = x; }
            for (int x = first; x >= 0 && x <= last; x++)
            {
                bool dark = image.GetPixel(x, y).GetBrightness() < 0.5f;
                if (x == first || dark != (image.GetPixel(x - 1, y).GetBrightness() < 0.5f)) runs.Add(0);
                runs[runs.Count - 1]++;
            }
            return runs;
        }

        [Fact]
        public void Pdf417IsReadBackToItsText()
        {
            var pdf417 = new Pdf417.Pdf417 { SetData = Text, SetImageFormat = ImageFormat.Png };
            using (var image = new Bitmap(new MemoryStream(pdf417.GenerateasBytes())))
                Assert.Equal(new[] { "BCTrial" + Text.Substring(1) }, Read(image, K00.PDF417));
        }

        [Fact]
        public void BCWinPdf417PaintsAndSavesAReadableSymbol()
        {
            var control = new BCWinPdf417 { SetData = Text, SetImageFormat = ImageFormat.Png };
            using (Bitmap shot = Paint(control))
                Assert.Equal(new[] { "BCTrial" + Text.Substring(1) }, Read(shot, K00.PDF417));
            using (Bitmap saved = Saved(control.SaveAsImage))
                Assert.Equal(new[] { "BCTrial" + Text.Substring(1) }, Read(saved, K00.PDF417));
        }

        [Fact]
        public void MicroPdf417RendersThroughItsEncoder()
        {
            // No public class selects MicroPDF417 (type 104): the renderer is driven directly. Version 6 is 2 columns
            // by 8 rows; "HI" is byte compacted to 901 72 73. The expected rows come from another MicroPDF417
            // implementation given the same codewords.
            string[] expected = {
                "1100100010100000100001000101110100010111000011001000101", "1110100010111110100100011001011111101011000011101000101",
                "1110110010110001111100100101100011111001001011101100101", "1100110010100001100011001001000011000110010011001100101",
                "1101110010111100001010000101101111100101111011011100101", "1101111010111101011110001001001000000101111011011110101",
                "1100111010111101000010111101110100110111100011001110101", "1110111010111101001100011001101011100000010011101110101" };
            var renderer = new Resources.E00();
            renderer.setType(104);
            renderer.setData("HI");
            renderer.setDataMode(0);
            renderer.setVersion(6);
            renderer.setBarWidth(2);
            renderer.setBarHeight(40);
            using (Bitmap image = renderer.renderBarcode())
            {
                int top = (image.Height - 8 * 40) / 2;
                for (int r = 0; r < 8; r++)
                {
                    string modules = string.Concat(Runs(image, top + r * 40 + 37).Select((w, i) => new string(i % 2 == 0 ? '1' : '0', w / 2)));
                    Assert.Equal(expected[r], modules);
                }
            }
        }

        [Fact]
        public void MicroQrcodeModulesFollowTheStandard()
        {
            // No public class selects Micro QR (type 105): the renderer is driven directly. Version 3 is M3-L (15x15);
            // 22 digits in numeric mode (3) fill it up to its 4-bit last data codeword. The encoder always takes mask
            // 01; the rows come from another Micro QR implementation given that mask. Row 0 lies under the trial stamp.
            string[] expected = {
                "100000101000001", "101110101101000", "101110101011110", "101110101010010", "100000100010000",
                "111111100111001", "000000001111010", "111100110111100", "000011111100000", "101000011001000",
                "000000100111100", "110001010100000", "010101010101010", "101000000001000" };
            var renderer = new Resources.E00();
            renderer.setType(105);
            renderer.setData("1234567890123456789013");
            renderer.setDataMode(3);
            renderer.setVersion(3);
            renderer.setBarWidth(20);
            renderer.setBarHeight(20);
            using (Bitmap image = renderer.renderBarcode())
                for (int r = 1; r < 15; r++)
                    Assert.Equal(expected[r - 1], string.Concat(Enumerable.Range(0, 15).Select(c => image.GetPixel(c * 20 + 10, r * 20 + 10).GetBrightness() < 0.5f ? '1' : '0')));
        }

        [Fact]
        public void DataTooLongForTheChosenSizeIsRejected()
        {
            // Version 1-M holds 14 alphanumeric characters; the image is then the "invalid" notice, not a symbol.
            var qrcode = new Qrcode { SetData = "ABCDEFGHIJKLMNOPQRSTUVWXYZ", SetQrcodeVersion = QrcodeVersion.Version1 };
            using (Bitmap image = qrcode.GenerateBarcode())
            {
                Assert.NotEqual(21 * 3 + 10, image.Width);
                Assert.Empty(Read(image, K00.QRCODE));
            }
            // 5 rows of 6 columns at level 3 hold 13 data codewords.
            var pdf417 = new Pdf417.Pdf417 { SetData = new string('A', 40) };
            using (Bitmap image = pdf417.GenerateBarcode())
                Assert.Empty(Read(image, K00.PDF417));
            // The largest rectangle, 16x48, holds 49 codewords.
            var datamatrix = new Datamatrix { SetData = new string('x', 50), SetDatamatrixFormat = DatamatrixFormat.Format8X18 };
            using (Bitmap image = datamatrix.GenerateBarcode())
                Assert.Empty(Read(image, K00.DATAMATRIX));
        }

        // GenerateBarcode(Graphics) draws on a Graphics that its caller (or OnPaint's PaintEventArgs) owns, and
        // painting a control raises its Paint event.
        [Fact]
        public void ControlsLeaveTheCallersGraphicsUsableAndRaisePaint()
        {
            var draws = new Action<Graphics>[]
            {
                g => new BCWinEan13 { SetData = "400638133393" }.GenerateBarcode(g),
                g => new BCWinEan8 { SetData = "1234567" }.GenerateBarcode(g),
                g => new BCWinUpce { SetData = "123456" }.GenerateBarcode(g),
                g => new BCWinCode39 { SetData = "WIN 39" }.GenerateBarcode(g),
                g => new BCWinCode128 { SetData = "Win 128" }.GenerateBarcode(g),
                g => new BCWinPlanet { SetData = "98765432109" }.GenerateBarcode(g),
                g => new BCWin1DBarcode { SetData = "WIN 1D" }.GenerateBarcode(g),
                g => new BCWinQrcode { SetData = Text }.GenerateBarcode(g),
                g => new BCWinDatamatrix { SetData = Text }.GenerateBarcode(g),
                g => new BCWinPdf417 { SetData = Text }.GenerateBarcode(g),
            };
            foreach (Action<Graphics> draw in draws)
                using (var page = new Bitmap(600, 600))
                using (Graphics g = Graphics.FromImage(page))
                {
                    draw(g);
                    g.FillRectangle(Brushes.Red, 0, 0, 1, 1); // the caller draws on after the barcode
                    Assert.Equal(Color.Red.ToArgb(), page.GetPixel(0, 0).ToArgb());
                }
            var datamatrix = new BCWinDatamatrix { SetData = Text };
            bool painted = false;
            datamatrix.Paint += (s, e) => painted = true;
            Paint(datamatrix).Dispose();
            Assert.True(painted);
        }
    }
}
