using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

namespace GALDALIA.EvbeVexGeneratorTrial.Tests
{
    // Each web control renders an <img> whose src is its image page and the query of its settings.
    public class WebControlTests
    {
        internal static string Src(WebControl control)
        {
            var html = new StringWriter();
            control.RenderControl(new HtmlTextWriter(html));
            return Regex.Match(html.ToString(), "^<img src=\"([^\"]*)\"").Groups[1].Value;
        }

        private static void AssertImage(string src, string page, string data, string setting)
        {
            Assert.StartsWith(page + "?", src);
            var query = HttpUtility.ParseQueryString(src.Substring(page.Length + 1));
            Assert.Equal(data, query["Data"]);
            Assert.Contains(setting, src.Split('?', '&'));
        }

        [Fact]
        public void Ean13ControlRendersItsImagePageWithItsSettings()
        {
            AssertImage(Src(new BCWebEan13 { SetData = "400638133393" }), "GALDALIA.EvbeVexGeneratorTrial.Ean13.aspx", "400638133393", "Type=5");
        }

        [Fact]
        public void Code39ControlRendersItsImagePageWithItsSettings()
        {
            AssertImage(Src(new BCWebCode39 { SetData = "CODE 39", SetX = 2 }), "GALDALIA.EvbeVexGeneratorTrial.Code39.aspx", "CODE 39", "BarWidth=2");
        }

        [Fact]
        public void LinearControlRendersItsImagePageWithItsSettings()
        {
            var control = new BCWeb1DBarcode { SetType = NetWinBarcodeGeneratorTrial.All.LinearType.Itf14, SetData = "1234567890123", SetItf14BearerBar = NetWinBarcodeGeneratorTrial.All.Itf14BearerBar.Rectangle, SetItf14BearerBarX = 4 };
            AssertImage(Src(control), "GALDALIA.EvbeVexGeneratorTrial.All1D.aspx", "1234567890123", "Type=11");
            Assert.Contains("BearerBarWidth=4", Src(control).Split('?', '&'));
        }

        [Fact]
        public void QrcodeControlRendersItsImagePageWithItsSettings()
        {
            var control = new BCWebQrcode { SetData = "HELLO WORLD 2D", SetECL = NetWinBarcodeGeneratorTrial.All.QrcodeECL.LevelH };
            AssertImage(Src(control), "GALDALIA.EvbeVexGeneratorTrial.Qrcode.aspx", "HELLO WORLD 2D", "ECL=3");
        }

        [Fact]
        public void Pdf417ControlRendersItsImagePageWithItsSettings()
        {
            AssertImage(Src(new Pdf417WebControl { SetData = "HELLO WORLD 2D", SetRows = 8 }), "GALDALIA.EvbeVexGeneratorTrial.Pdf417.aspx", "HELLO WORLD 2D", "Rows=8");
        }

        [Fact]
        public void UpceControlRendersItsImagePageWithItsSettings()
        {
            AssertImage(Src(new BCWebUpce { SetData = "123456", SetImageFormat = System.Drawing.Imaging.ImageFormat.Gif }), "GALDALIA.EvbeVexGeneratorTrial.Upce.aspx", "123456", "ImageFormat=gif");
        }

        [Fact]
        public void ControlsRenderTheirIdAndClass()
        {
            foreach (WebControl control in new WebControl[] { new BCWebEan13(), new BCWebCode39(), new BCWeb1DBarcode(), new BCWebUpce(), new BCWebQrcode(), new Pdf417WebControl() })
            {
                control.ID = "code";
                control.CssClass = "barcode";
                var html = new StringWriter();
                control.RenderControl(new HtmlTextWriter(html));
                Assert.Contains("id=\"code\"", html.ToString());
                Assert.Contains("class=\"barcode\"", html.ToString());
                Assert.StartsWith("GALDALIA.EvbeVexGeneratorTrial.", Src(control));
            }
        }

        [Fact]
        public void ResponsesWriteTheBearerBarWidthTheyRead()
        {
            Assert.Equal("3", WebEan13Response.PrepareHttpString1D(new Ean13.Ean13 { XMY = 3 })["BearerBarWidth"]);
            Assert.Equal("3", WebEan8Response.PrepareHttpString1D(new Ean8.Ean8 { XMY = 3 })["BearerBarWidth"]);
            Assert.Equal("3", WebCode39Response.PrepareHttpString1D(new Code39.Code39 { XMY = 3 })["BearerBarWidth"]);
            Assert.Equal("3", WebCode128Response.PrepareHttpString1D(new Code128.Code128 { XMY = 3 })["BearerBarWidth"]);
            Assert.Equal("3", WebUpceResponse.PrepareHttpString1D(new Upce.Upce { XMY = 3 })["BearerBarWidth"]);
            Assert.Equal("3", WebPlanetResponse.PrepareHttpString1D(new Planet.Planet { XMY = 3 })["BearerBarWidth"]);
        }
    }
}
