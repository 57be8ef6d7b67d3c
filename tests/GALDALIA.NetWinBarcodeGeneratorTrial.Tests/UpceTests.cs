using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using GALDALIA.NetWinBarcodeGeneratorTrial;
using GALDALIA.NetWinBarcodeGeneratorTrial.Upce;
using Xunit;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Tests
{
    public class UpceTests
    {
        // Left-hand odd-parity widths (space, bar, space, bar) of each digit; even parity is the reverse.
        private static readonly string[] OddWidths = { "3211", "2221", "2122", "1411", "1132", "1231", "1114", "1312", "1213", "3112" };
        // Number system 0 parities by check digit (E = even); number system 1 swaps them.
        private static readonly string[] Parities = { "EEEOOO", "EEOEOO", "EEOOEO", "EEOOOE", "EOEEOO", "EOOEEO", "EOOOEE", "EOEOEO", "EOEOOE", "EOOEOE" };

        private static int CheckDigit(string data, int numberSystem)
        {
            char last = data[5];
            string upca = numberSystem.ToString() + (last <= '2' ? data.Substring(0, 2) + last + "0000" + data.Substring(2, 3)
                : last == '3' ? data.Substring(0, 3) + "00000" + data.Substring(3, 2)
                : last == '4' ? data.Substring(0, 4) + "00000" + data[4]
                : data.Substring(0, 5) + "0000" + last);
            int sum = 0;
            for (int i = 0; i < 11; i++)
                sum += (upca[i] - '0') * (i % 2 == 0 ? 3 : 1);
            return (10 - sum % 10) % 10;
        }

        // Module widths of the symbol from its first bar to its last: guard 101, six digits, guard 010101.
        private static List<int> ExpectedModules(string data, int numberSystem)
        {
            string parity = Parities[CheckDigit(data, numberSystem)];
            var modules = new List<int> { 1, 1, 1 };
            for (int i = 0; i < 6; i++)
            {
                string widths = OddWidths[data[i] - '0'];
                bool even = (parity[i] == 'E') == (numberSystem == 0);
                for (int k = 0; k < 4; k++)
                    modules.Add(widths[even ? 3 - k : k] - '0');
            }
            modules.AddRange(new[] { 1, 1, 1, 1, 1, 1 });
            return modules;
        }

        internal static bool IsBlack(Color c)
        {
            return c.R < 100 && c.G < 100 && c.B < 100;
        }

        // Run lengths of black and white along a row, from its first black pixel to its last.
        internal static List<int> RunsAlongRow(Bitmap image, int y)
        {
            int first = -1, last = -1;
            for (int x = 0; x < image.Width; x++)
            {
                if (IsBlack(image.GetPixel(x, y)))
                {
                    if (first < 0) first = x;
                    last = x;
                }
            }
            var runs = new List<int>();
            for (int x = first; x >= 0 && x <= last; x++)
            {
                bool black = IsBlack(image.GetPixel(x, y));
                if (x == first || black != IsBlack(image.GetPixel(x - 1, y)))
                    runs.Add(0);
                runs[runs.Count - 1]++;
            }
            return runs;
        }

        // The row halfway down lies in the data bars, below the trial stamp drawn at the symbol's top.
        private static void AssertBarsOf(Bitmap image, string data, int numberSystem, int moduleWidth)
        {
            List<int> runs = RunsAlongRow(image, image.Height / 2);
            List<int> expected = ExpectedModules(data, numberSystem).ConvertAll(m => m * moduleWidth);
            Assert.Equal(expected, runs);
        }

        [Theory]
        [InlineData("123456", 1)]
        [InlineData("654321", 0)]
        [InlineData("042103", 0)]
        public void UpceImageHoldsTheBarsOfItsDataAndCheckDigit(string data, int numberSystem)
        {
            var upce = new Upce.Upce { SetData = data, SetUpceNumberSystem = numberSystem, SetX = 2, SetImageFormat = ImageFormat.Png };
            using (var image = new Bitmap(new MemoryStream(upce.GenerateasBytes())))
            {
                Assert.Equal(upce.GetBarcodeWidthinPixel(), image.Width);
                AssertBarsOf(image, data, numberSystem, 2);
            }
        }

        [Fact]
        public void BCWinUpcePaintsItsBarcodeInAForm()
        {
            using (var form = new Form())
            {
                var control = new BCWinUpce { SetData = "123456", SetX = 2 };
                form.Controls.Add(control);
                form.Show();
                Application.DoEvents();
                using (var shot = new Bitmap(control.Width, control.Height))
                {
                    control.DrawToBitmap(shot, new Rectangle(0, 0, control.Width, control.Height));
                    AssertBarsOf(shot, "123456", 1, 2);
                }
                control.SetImageFormat = ImageFormat.Png;
                var saved = new MemoryStream();
                control.SaveAsImage(saved);
                using (var image = new Bitmap(new MemoryStream(saved.ToArray())))
                    AssertBarsOf(image, "123456", 1, 2);

                form.Close();
            }
        }

        [Theory]
        [InlineData("12a456")]
        [InlineData("12345")]
        public void UpceRejectsDataThatIsNotSixDigits(string data)
        {
            var upce = new Upce.Upce { SetData = data };
            using (Bitmap image = upce.GenerateBarcode())
            {
                // The image is the "Invalid Settings" notice: no column is dark for the height of a bar.
                for (int x = 0; x < image.Width; x++)
                {
                    int dark = 0;
                    for (int y = 0; y < image.Height; y++)
                        if (IsBlack(image.GetPixel(x, y))) dark++;
                    Assert.True(dark < 30, "bar found at column " + x);
                }
                Assert.True(upce.GetBarcodeHeightinPixel() < 70);
            }
        }
    }
}
