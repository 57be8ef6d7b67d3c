using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web.Hosting;
using GALDALIA.NetBarcodeReaderTrial.Native;
using WebExampleHost;
using Xunit;

namespace GALDALIA.EvbeVexGeneratorTrial.Tests
{
    // Each Web*Response answers its image page of the example site, run in-process by the example's host
    // (ApplicationHost + SimpleWorkerRequest, no socket). The images are read back with the reader library,
    // whose trial mark replaces the first character; the generator's trial stamp covers the symbol's corner
    // on about every second render, so a read is tried on a few fresh requests.
    public class WebResponseTests
    {
        private static readonly Lazy<AppHost> Site = new Lazy<AppHost>(() =>
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "examples", "WebExample", "Default.aspx")))
                dir = Path.GetDirectoryName(dir);
            return (AppHost)ApplicationHost.CreateApplicationHost(typeof(AppHost), "/", Path.Combine(dir, "examples", "WebExample"));
        });

        private static Reply Get(string url)
        {
            string[] parts = url.Split(new[] { '?' }, 2);
            return Site.Value.Process(parts[0], parts.Length > 1 ? parts[1] : "");
        }

        private static string ContentType(Reply reply)
        {
            return reply.Headers.First(h => h[0] == "Content-Type")[1];
        }

        private static string[] Read(Reply reply, int type)
        {
            using (var image = new Bitmap(new MemoryStream(reply.Body)))
            {
                image.SetResolution(96, 96);
                return K00.read(image, type);
            }
        }

        private static void AssertReadsBack(string url, int type, string text)
        {
            string[] read = null;
            for (int attempt = 0; attempt < 12; attempt++)
            {
                Reply reply = Get(url);
                Assert.Equal(200, reply.Status);
                Assert.Equal("image/png", ContentType(reply));
                read = Read(reply, type);
                if (read != null && read.Length == 1 && read[0] == "BCTrial" + text.Substring(1))
                    return;
            }
            Assert.Equal(new[] { "BCTrial" + text.Substring(1) }, read);
        }

        [Fact]
        public void Ean13ResponseWritesTheImageOfItsControl()
        {
            AssertReadsBack(WebControlTests.Src(new BCWebEan13 { SetData = "400638133393", SetImageFormat = ImageFormat.Png }), K00.EAN13, "4006381333931");
        }

        [Fact]
        public void Code39ResponseWritesTheImageOfItsControl()
        {
            AssertReadsBack(WebControlTests.Src(new BCWebCode39 { SetData = "WEB 39", SetImageFormat = ImageFormat.Png }), K00.CODE39, "WEB 39");
        }

        [Fact]
        public void LinearResponseWritesTheImageOfItsControl()
        {
            var control = new BCWeb1DBarcode { SetType = NetWinBarcodeGeneratorTrial.All.LinearType.Interleaved25, SetData = "12345678", SetImageFormat = ImageFormat.Png };
            AssertReadsBack(WebControlTests.Src(control), K00.INTERLEAVED25, "12345678");
        }

        [Theory]
        [InlineData("HELLO WEB QR")]
        [InlineData("abc")]
        [InlineData("https://example.org/q?id=42&x=y")]
        public void QrcodeResponseWritesTheImageOfItsControl(string text)
        {
            AssertReadsBack(WebControlTests.Src(new BCWebQrcode { SetData = text, SetImageFormat = ImageFormat.Png }), K00.QRCODE, text);
        }

        [Fact]
        public void Pdf417ResponseWritesTheImageOfItsControl()
        {
            AssertReadsBack(WebControlTests.Src(new Pdf417WebControl { SetData = "HELLO WEB PDF", SetImageFormat = ImageFormat.Png }), K00.PDF417, "HELLO WEB PDF");
        }

        [Fact]
        public void UpceResponseWritesTheImageOfItsControl()
        {
            AssertReadsBack(WebControlTests.Src(new BCWebUpce { SetData = "123456", SetImageFormat = ImageFormat.Png }), K00.UPCE, "1234562");
        }

        [Fact]
        public void PlanetResponseWritesTheImageOfItsQuery()
        {
            AssertReadsBack("GALDALIA.EvbeVexGeneratorTrial.Planet.aspx?Data=98765432109&BarWidth=2&ImageFormat=png", K00.PLANET, "98765432109");
        }

        [Fact]
        public void Ean8ResponseWritesTheImageOfItsQuery()
        {
            AssertReadsBack("GALDALIA.EvbeVexGeneratorTrial.Ean8.aspx?Data=9638507&ImageFormat=png", K00.EAN8, "96385074");
        }

        [Fact]
        public void DatamatrixResponseWritesTheImageOfItsQuery()
        {
            AssertReadsBack("GALDALIA.EvbeVexGeneratorTrial.Datamatrix.aspx?Data=WEB+MATRIX&ModuleSize=6&ImageFormat=png", K00.DATAMATRIX, "WEB MATRIX");
        }

        [Fact]
        public void Code128ResponseWritesTheImageOfItsQuery()
        {
            AssertReadsBack("GALDALIA.EvbeVexGeneratorTrial.Code128.aspx?Data=Web+128&BarWidth=2&ImageFormat=png", K00.CODE128, "Web 128");
        }

        [Fact]
        public void BadDataGivesTheInvalidSettingsImageAndNoBarcode()
        {
            Reply reply = Get("GALDALIA.EvbeVexGeneratorTrial.Ean13.aspx?Data=NOT+DIGITS&ImageFormat=png");
            Assert.Equal("image/png", ContentType(reply));
            Assert.Empty(Read(reply, K00.EAN13) ?? new string[0]);
        }

        [Fact]
        public void OtherFormatsAreWrittenStraightToTheResponse()
        {
            // No ImageFormat in the query: the class default, JPEG, unbuffered.
            Reply reply = Get("GALDALIA.EvbeVexGeneratorTrial.Code39.aspx?Data=JPEG");
            Assert.Equal("image/jpg", ContentType(reply));
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, reply.Body.Take(2));
        }

        [Fact]
        public void ColoursTravelInTheQueryAsTheControlWritesThem()
        {
            var control = new BCWebCode39 { SetData = "C", SetColor = Color.Navy, SetBackgroundColor = Color.FromArgb(255, 255, 250, 0), SetImageFormat = ImageFormat.Png };
            using (var image = new Bitmap(new MemoryStream(Get(WebControlTests.Src(control)).Body)))
            {
                var pixels = Enumerable.Range(0, image.Width).Select(x => image.GetPixel(x, image.Height / 3).ToArgb()).ToList();
                Assert.Equal(Color.FromArgb(255, 255, 250, 0).ToArgb(), pixels[0]);
                Assert.Contains(Color.Navy.ToArgb(), pixels);
            }
        }
    }
}
