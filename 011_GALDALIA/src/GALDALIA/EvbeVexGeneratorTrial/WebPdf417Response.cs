/*
 * Serves a PDF417 barcode image over HTTP. GenerateBarcode builds a Pdf417 from the request's
 * query string, sets the response content type from its image format and writes the image into the
 * response. PNG output, whether chosen directly or used as the fallback, is rendered into a
 * MemoryStream first and copied out in one write. PrepareHttpString2D goes the other way, writing
 * a barcode's settings under the same 22 keys that ParseQueryString reads.
 */
using System.Web;
using System.Collections.Specialized;
using Pdf417 = GALDALIA.NetWinBarcodeGeneratorTrial.Pdf417;
using GALDALIA.NetWinBarcodeGeneratorTrial.Pdf417;
using System.IO;

namespace GALDALIA.EvbeVexGeneratorTrial
{
    public class WebPdf417Response
    {
        public static void GenerateBarcode(HttpRequest request, HttpResponse response)
        {
            // Any setting missing from the query string keeps the value the Pdf417 constructor
            // gave it.
            Pdf417.Pdf417 Barcode = ParseQueryString(request);

            bool bufferOutput = false;
            if (Barcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Gif)
            {
                response.ContentType = "image/gif";
            }
            else if (Barcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Jpeg)
            {
                response.ContentType = "image/jpg";
            }
            else if (Barcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Tiff)
            {
                response.ContentType = "image/tif";
            }
            else if (Barcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Png)
            {
                response.ContentType = "image/png";
                bufferOutput = true;
            }
            else if (Barcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Bmp)
            {
                response.ContentType = "image/bmp";
            }
            else
            {  //default to png
                Barcode.SetImageFormat = System.Drawing.Imaging.ImageFormat.Png;
                response.ContentType = "image/png";
                bufferOutput = true;
            }

            if (bufferOutput)
            {
                // The full PNG is rendered into memory, then any output already buffered is
                // cleared before the image is written. response.End stops further processing of
                // the request once the image is sent.
                using (MemoryStream output = new MemoryStream())
                {
                    response.Clear();
                    response.ContentType = "image/png";
                    Barcode.GenerateBarcode(output);
                    output.WriteTo(response.OutputStream);
                    response.End();
                }
            }
            else
            {
                // Formats other than PNG are written directly to the response stream with no
                // intermediate buffer.
                Barcode.GenerateBarcode(response.OutputStream);
            }
        }

        /// <summary>
        /// Each key is read only when it is present, and its text goes to a Parse or WebUtils
        /// helper together with the matching Pdf417 default constant. Data is the one value
        /// assigned as it arrives.
        /// </summary>
        private static Pdf417.Pdf417 ParseQueryString(HttpRequest Request)
        {
            Pdf417.Pdf417 Barcode = new Pdf417.Pdf417();

            NameValueCollection queryparams = Request.QueryString;

            if (queryparams.Get("Data") != null)
                Barcode.SetData = queryparams.Get("Data");

            if (queryparams.Get("ProcessTilde") != null)
                Barcode.ApplyTilde = 
                    WebUtils.ParseBool(queryparams.Get("ProcessTilde"), 
                    Pdf417.Pdf417.DefaultProcessTilde);

            if (queryparams.Get("Encoding") != null)
                Barcode.SetEncodingMode = 
                    Parse.ParsePdf417DataMode(queryparams.Get("Encoding"), 
                    Pdf417.Pdf417.DefaultEncoding);

            if (queryparams.Get("ECL") != null)
                Barcode.SetECL = 
                    Parse.ParsePDF417ECL(queryparams.Get("ECL"), 
                    Pdf417.Pdf417.DefaultECL);

            if (queryparams.Get("Rows") != null)
                Barcode.SetRows = 
                    WebUtils.ParseInt(queryparams.Get("Rows"), 
                    Pdf417.Pdf417.DefaultRows);

            if (queryparams.Get("Columns") != null)
                Barcode.SetColumns = 
                    WebUtils.ParseInt(queryparams.Get("Columns"), 
                    Pdf417.Pdf417.DefaultColumns);

            if (queryparams.Get("Compact") != null)
                Barcode.Pdf417Compact = 
                    WebUtils.ParseBool(queryparams.Get("Compact"), 
                    Pdf417.Pdf417.DefaultCompact);

            if (queryparams.Get("ImageFormat") != null)
                Barcode.SetImageFormat = 
                    WebUtils.ParseImageFormat(queryparams.Get("ImageFormat"), 
                    Pdf417.Pdf417.DefaultImageFormat);

            if (queryparams.Get("ResizeImage") != null)
                Barcode.AutoSize = 
                    WebUtils.ParseBool(queryparams.Get("ResizeImage"), 
                    Pdf417.Pdf417.DefaultResizeImage);

            if (queryparams.Get("UOM") != null)
                Barcode.SetUOM = 
                    Parse.ParseUnitOfMeasure(queryparams.Get("UOM"), 
                    Pdf417.Pdf417.DefaultUOM);

            if (queryparams.Get("BarWidth") != null)
                Barcode.SetX = 
                    WebUtils.ParseFloat(queryparams.Get("BarWidth"), 
                    Pdf417.Pdf417.DefaultBarWidth);

            if (queryparams.Get("BarRatio") != null)
                Barcode.SetXRatio = 
                    WebUtils.ParseFloat(queryparams.Get("BarRatio"), 
                    Pdf417.Pdf417.DefaultBarRatio);

            if (queryparams.Get("LeftMargin") != null)
                Barcode.SetLeftSpace = 
                    WebUtils.ParseFloat(queryparams.Get("LeftMargin"), 
                    Pdf417.Pdf417.DefaultLeftMargin);

            if (queryparams.Get("RightMargin") != null)
                Barcode.SetRightSpace = 
                    WebUtils.ParseFloat(queryparams.Get("RightMargin"), 
                    Pdf417.Pdf417.DefaultRightMargin);

            if (queryparams.Get("TopMargin") != null)
                Barcode.SetTopSpace = 
                    WebUtils.ParseFloat(queryparams.Get("TopMargin"), 
                    Pdf417.Pdf417.DefaultTopMargin);

            if (queryparams.Get("BottomMargin") != null)
                Barcode.SetBottomSpace = 
                    WebUtils.ParseFloat(queryparams.Get("BottomMargin"), 
                    Pdf417.Pdf417.DefaultBottomMargin);

            if (queryparams.Get("Resolution") != null)
                Barcode.SetDPI = 
                    WebUtils.ParseInt(queryparams.Get("Resolution"), 
                    Pdf417.Pdf417.DefaultResolution);

            if (queryparams.Get("Rotate") != null)
                Barcode.SetRotation =
                    Parse.ParseRotate(queryparams.Get("Rotate"),
                Pdf417.Pdf417.DefaultRotate);

            if (queryparams.Get("ImageWidth") != null)
                Barcode.SetWidth =
                    WebUtils.ParseFloat(queryparams.Get("ImageWidth"),
                    Pdf417.Pdf417.DefaultImageWidth);

            if (queryparams.Get("ImageHeight") != null)
                Barcode.SetHeight =
                    WebUtils.ParseFloat(queryparams.Get("ImageHeight"),
                    Pdf417.Pdf417.DefaultImageHeight);

            if (queryparams.Get("BackgroundColor") != null)
                Barcode.SetBackgroundColor =
                    WebUtils.ParseColor(queryparams.Get("BackgroundColor"),
                    Pdf417.Pdf417.DefaultBackgroundColor);

            if (queryparams.Get("ModuleColor") != null)
                Barcode.SetModuleColor =
                    WebUtils.ParseColor(queryparams.Get("ModuleColor"),
                    Pdf417.Pdf417.DefaultModuleColor);

            return Barcode;
        }

        /// <summary>
        /// Booleans are written through string concatenation, enums as their integer values, the
        /// image format through WebUtils.ConvertImageFormat and colours through ToString. The key
        /// names match the ones ParseQueryString reads.
        /// </summary>
        public static NameValueCollection
            PrepareHttpString2D(Pdf417.Pdf417 barcode)
        {
            NameValueCollection collection =
                new NameValueCollection();

            collection.Add("Data", barcode.SetData);
            collection.Add(
                "ProcessTilde", barcode.ApplyTilde + "");

            collection.Add("Encoding",
                (int)barcode.SetEncodingMode + "");

            collection.Add("ECL", (int)barcode.SetECL + "");

            collection.Add("Rows", barcode.SetRows + "");
            collection.Add("Columns", barcode.SetColumns + "");
            collection.Add("Compact", barcode.Pdf417Compact + "");

            collection.Add("ImageFormat",
                WebUtils.ConvertImageFormat(barcode.SetImageFormat));

            collection.Add("ResizeImage",
                barcode.AutoSize + "");

            collection.Add("UOM", (int)barcode.SetUOM + "");
            collection.Add("BarWidth", barcode.SetX + "");

            collection.Add("BarRatio",
                barcode.SetXRatio + "");

            collection.Add("LeftMargin",
                barcode.SetLeftSpace + "");

            collection.Add("RightMargin",
                barcode.SetRightSpace + "");

            collection.Add("TopMargin",
                barcode.SetTopSpace + "");

            collection.Add("BottomMargin",
                barcode.SetBottomSpace + "");

            collection.Add("Resolution",
                barcode.SetDPI + "");

            collection.Add("Rotate",
                (int)barcode.SetRotation + "");

            collection.Add("ImageWidth",
                barcode.SetWidth + "");

            collection.Add("ImageHeight",
                barcode.SetHeight + "");

            collection.Add("BackgroundColor",
                barcode.SetBackgroundColor.ToString());

            collection.Add("ModuleColor",
                barcode.SetModuleColor.ToString());

            return collection;
        }
    }
}
