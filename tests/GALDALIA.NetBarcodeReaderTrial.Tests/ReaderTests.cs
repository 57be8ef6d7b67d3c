using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using GALDALIA.NetBarcodeReaderTrial.Native;
using Xunit;

namespace GALDALIA.NetBarcodeReaderTrial.Tests
{
    public class ReaderTests
    {
        // EAN-13 digit patterns of set A (odd parity); set C is their complement, set B its mirror.
        static readonly string[] SetA = { "0001101", "0011001", "0010011", "0111101", "0100011", "0110001", "0101111", "0111011", "0110111", "0001011" };
        static readonly string[] Parity = { "AAAAAA", "AABABB", "AABBAB", "AABBBA", "ABAABB", "ABBAAB", "ABBBAA", "ABABAB", "ABABBA", "ABBABA" };

        // Code 39 elements, bar first, n narrow and w wide.
        static readonly string Code39Chars = "*012345";
        static readonly string[] Code39 = { "nwnnwnwnn", "nnnwwnwnn", "wnnwnnnnw", "nnwwnnnnw", "wnwwnnnnn", "nnnwwnnnw", "wnnwwnnnn" };

        // QR version 1-L symbol holding "HELLO 2024" (alphanumeric mode, mask 0..7 as chosen by the encoder).
        static readonly string[] Qr = {
            "111111100101101111111", "100000101101001000001", "101110101100101011101", "101110100101001011101",
            "101110101000101011101", "100000101001101000001", "111111101010101111111", "000000001111100000000",
            "110100110110001110110", "111110000000001100001", "100010111010110001010", "000110001011000110111",
            "101000110100101100101", "000000001011000010111", "111111101100010110100", "100000100101110101000",
            "101110100001001001101", "101110101011000001011", "101110100100100101001", "100000101110011101001",
            "111111101001100011100" };

        static string Invert(string s) => new string(s.Select(c => c == '0' ? '1' : '0').ToArray());

        internal static string Ean13(string digits)
        {
            string modules = "101";
            for (int i = 1; i <= 6; i++)
            {
                string a = SetA[digits[i] - '0'];
                modules += Parity[digits[0] - '0'][i - 1] == 'A' ? a : new string(Invert(a).Reverse().ToArray());
            }
            modules += "01010";
            for (int i = 7; i <= 12; i++) modules += Invert(SetA[digits[i] - '0']);
            return modules + "101";
        }

        static string Code39Modules(string text)
        {
            string modules = "";
            foreach (char c in "*" + text + "*")
            {
                string elements = Code39[Code39Chars.IndexOf(c)];
                for (int i = 0; i < 9; i++) modules += new string(i % 2 == 0 ? '1' : '0', elements[i] == 'w' ? 3 : 1);
                modules += "0";
            }
            return modules;
        }

        // Draws one row of modules (1 dark) as bars 30 modules high, with a quiet zone of 10 modules
        // on each side; upright turns the bars to run across the image.
        static Bitmap Bars(string modules, bool upright = false)
        {
            Func<int, bool> dark = i => i >= 10 && i < modules.Length + 10 && modules[i - 10] == '1';
            return upright ? Draw(30, modules.Length + 20, 3, (x, y) => dark(y)) : Draw(modules.Length + 20, 30, 3, (x, y) => dark(x));
        }

        static Bitmap Matrix(string[] rows)
        {
            int n = rows.Length + 8;
            return Draw(n, n, 6, (x, y) => x >= 4 && y >= 4 && x < n - 4 && y < n - 4 && rows[y - 4][x - 4] == '1');
        }

        static Bitmap Draw(int columns, int rows, int module, Func<int, int, bool> dark)
        {
            var bitmap = new Bitmap(columns * module, rows * module, PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                for (int x = 0; x < columns; x++)
                    for (int y = 0; y < rows; y++)
                        if (dark(x, y)) g.FillRectangle(Brushes.Black, x * module, y * module, module, module);
            }
            return bitmap;
        }

        [Fact]
        public void ReadsEan13FromBitmapAndMarksFirstResult()
        {
            string[] results = K00.read(Bars(Ean13("4006381333931")), K00.EAN13);
            Assert.Equal(new[] { "BCTrial006381333931" }, results);
        }

        [Fact]
        public void ReadsCode39FromImageFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "code39-" + Guid.NewGuid() + ".png");
            Bars(Code39Modules("12345")).Save(file, ImageFormat.Png);
            try
            {
                Assert.Equal(new[] { "BCTrial2345" }, K00.read(file, K00.CODE39));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ReadsQrVersion1()
        {
            Assert.Equal(new[] { "BCTrialELLO 2024" }, K00.read(Matrix(Qr), K00.QRCODE));
        }

        [Fact]
        public void ImageWithoutCodeGivesNoResult()
        {
            Bitmap blank = Bars("");
            Assert.Empty(K00.read(blank, K00.ALL));
            string file = Path.Combine(Path.GetTempPath(), "blank-" + Guid.NewGuid() + ".png");
            blank.Save(file, ImageFormat.Png);
            try
            {
                Assert.Empty(K00.read(file, K00.ALL));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void MissingFileGivesNull()
        {
            Assert.Null(K00.read(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".jpg"), K00.QRCODE));
        }

        [Fact]
        public void ReadsUprightBarsAtALaterAngle()
        {
            Assert.Equal(new[] { "BCTrial006381333931" }, K00.read(Bars(Ean13("4006381333931"), true), K00.EAN13));
        }

        [Fact]
        public void MarksOnlyTheFirstOfSeveralResults()
        {
            Bitmap two = new Bitmap(500, 260, PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(two))
            {
                g.Clear(Color.White);
                g.DrawImage(Bars(Ean13("4006381333931")), 0, 0);
                g.DrawImage(Bars(Ean13("9780201379624")), 150, 160);
            }
            string[] results = K00.read(two, K00.EAN13);
            Assert.Equal(2, results.Length);
            Assert.Single(results, r => r.StartsWith("BCTrial"));
        }

        [Fact]
        public void ScansOnlyTheAreasSet()
        {
            Bitmap bars = Bars(Ean13("4006381333931"));
            var setting = new K03();
            setting.setAreas(new System.Collections.Generic.List<K01> { new K01(new PointF(0, 0), new PointF(5, 100)) });
            Assert.Empty(K00.read(bars, K00.EAN13, setting));
            setting.getAreas().Add(new K01());
            Assert.Equal(new[] { "BCTrial006381333931" }, K00.read(bars, K00.EAN13, setting));
        }

        [Fact]
        public void DetailsGiveTheCodeCorners()
        {
            K02[] details = K00.readInDetails(Bars(Ean13("4006381333931")), K00.EAN13);
            Assert.Equal("BCTrial006381333931", details[0].Data);
            Assert.InRange(details[0].X1, 20, 60);
            Assert.InRange(details[0].X2, 300, 340);
        }

        [Fact]
        public void DetailsFromFileLeaveNoDebugImage()
        {
            string name = "ean13-" + Guid.NewGuid() + ".png";
            string file = Path.Combine(Path.GetTempPath(), name);
            Bars(Ean13("4006381333931")).Save(file, ImageFormat.Png);
            string debug = Path.Combine(Directory.GetCurrentDirectory(), @"E:\Barcodes\~Debug\" + name + ".bmp");
            try
            {
                Assert.Equal("BCTrial006381333931", K00.readInDetails(file, K00.EAN13)[0].Data);
                Assert.False(File.Exists(debug));
            }
            finally
            {
                File.Delete(file);
                File.Delete(debug);
            }
        }
    }
}
