using System.Collections.Specialized;
using System.Web;
using System.IO;
using GALDALIA.NetWinBarcodeGeneratorTrial.All;

namespace GALDALIA.EvbeVexGeneratorTrial
{
    /// <summary>
    /// Response the request from the client and write the qrcode to the stream
    /// </summary>
    public class WebQrcodeResponse
    {
        /// <summary>
        /// Response the request from the client and write the qrcode to the stream
        /// </summary>
        /// <param name="request">request from the client</param>
        /// <param name="response">stream to the client</param>
        public static void GenerateBarcode(HttpRequest request, HttpResponse response)
        {
            Qrcode qrcode = PrepareQrcode(request);
            bool useBuffer = false;
            if (qrcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Gif)
            {
                response.ContentType = "image/gif";
            }
            else if (qrcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Jpeg)
            {
                response.ContentType = "image/jpg";
            }
            else if (qrcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Tiff)
            {
                response.ContentType = "image/tif";
            }
            else if (qrcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Png)
            {
                response.ContentType = "image/png";
                useBuffer = true;
            }
            else if (qrcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Bmp)
            {
                response.ContentType = "image/bmp";
            }
            else
            {
                qrcode.SetImageFormat = System.Drawing.Imaging.ImageFormat.Png;
                response.ContentType = "image/png";
                useBuffer = true;
            }

            if (useBuffer)
            {
              using (MemoryStream memStream = new MemoryStream())
              {
                  response.Clear();
                  response.ContentType = "image/png";
                  qrcode.GenerateBarcode(memStream);
                  memStream.WriteTo(response.OutputStream);
                  response.End();
              }
            }
            else
            {
                qrcode.GenerateBarcode(response.OutputStream);
            }
        }

        /// <summary>
        /// Builds a Qrcode from the query string; a key that is absent leaves the Qrcode default.
        /// </summary>
        private static Qrcode PrepareQrcode(HttpRequest request)
        {
            Qrcode qrcode = new Qrcode();
            NameValueCollection query = request.QueryString;

            if (query.Get("Data") != null)
                qrcode.SetData = query.Get("Data");
            if (query.Get("ProcessTilde") != null)
                qrcode.ApplyTilde = WebUtils.ParseBool(query.Get("ProcessTilde"), Qrcode.DefaultProcessTilde);
            if (query.Get("Encoding") != null)
                qrcode.SetEncodingMode = Parse.ParseQrcodeDataMode(query.Get("Encoding"), Qrcode.DefaultEncoding);
            if (query.Get("ECL") != null)
                qrcode.SetECL = Parse.ParseQrcodeECL(query.Get("ECL"), Qrcode.DefaultECL);
            if (query.Get("ECI") != null)
                qrcode.SetECI = WebUtils.ParseInt(query.Get("ECI"), Qrcode.DefaultECI);
            if (query.Get("FNC1Mode") != null)
                qrcode.SetFNC1 = Parse.ParseQrcodeFNC1(query.Get("FNC1Mode"), Qrcode.DefaultFNC1Mode);
            if (query.Get("StructuredAppend") != null)
                qrcode.ApplyStructuredAppend = WebUtils.ParseBool(query.Get("StructuredAppend"), Qrcode.DefaultEnableStructuredAppend);
            if (query.Get("StructuredAppendCount") != null)
                qrcode.StructuredAppendCount = WebUtils.ParseInt(query.Get("StructuredAppendCount"), Qrcode.DefaultStructuredAppendCount);
            if (query.Get("StructuredAppendIndex") != null)
                qrcode.StructuredAppendIndex = WebUtils.ParseInt(query.Get("StructuredAppendIndex"), Qrcode.DefaultStructuredAppendIndex);
            if (query.Get("Version") != null)
                qrcode.SetQrcodeVersion = Parse.ParseQrcodeVersion(query.Get("Version"), Qrcode.DefaultVersion);
            if (query.Get("ImageFormat") != null)
                qrcode.SetImageFormat = WebUtils.ParseImageFormat(query.Get("ImageFormat"), Qrcode.DefaultImageFormat);
            if (query.Get("ResizeImage") != null)
                qrcode.AutoSize = WebUtils.ParseBool(query.Get("ResizeImage"), Qrcode.DefaultResizeImage);
            if (query.Get("UOM") != null)
                qrcode.SetUOM = Parse.ParseUnitOfMeasure(query.Get("UOM"), Qrcode.DefaultUOM);
            if (query.Get("ModuleSize") != null)
                qrcode.SetModuleSize = WebUtils.ParseFloat(query.Get("ModuleSize"), Qrcode.DefaultModuleSize);
            if (query.Get("LeftMargin") != null)
                qrcode.SetLeftSpace = WebUtils.ParseFloat(query.Get("LeftMargin"), Qrcode.DefaultLeftMargin);
            if (query.Get("RightMargin") != null)
                qrcode.SetRightSpace = WebUtils.ParseFloat(query.Get("RightMargin"), Qrcode.DefaultRightMargin);
            if (query.Get("TopMargin") != null)
                qrcode.SetTopSpace = WebUtils.ParseFloat(query.Get("TopMargin"), Qrcode.DefaultTopMargin);
            if (query.Get("BottomMargin") != null)
                qrcode.SetBottomSpace = WebUtils.ParseFloat(query.Get("BottomMargin"), Qrcode.DefaultBottomMargin);
            if (query.Get("Resolution") != null)
                qrcode.SetDPI = WebUtils.ParseInt(query.Get("Resolution"), Qrcode.DefaultResolution);
            if (query.Get("Rotate") != null)
                qrcode.SetRotation = Parse.ParseRotate(query.Get("Rotate"), Qrcode.DefaultRotate);
            if (query.Get("ImageWidth") != null)
                qrcode.SetWidth = WebUtils.ParseFloat(query.Get("ImageWidth"), Qrcode.DefaultImageWidth);
            if (query.Get("ImageHeight") != null)
                qrcode.SetHeight = WebUtils.ParseFloat(query.Get("ImageHeight"), Qrcode.DefaultImageHeight);
            if (query.Get("BackgroundColor") != null)
                qrcode.SetBackgroundColor = WebUtils.ParseColor(query.Get("BackgroundColor"), Qrcode.DefaultBackgroundColor);
            if (query.Get("ModuleColor") != null)
                qrcode.SetModuleColor = WebUtils.ParseColor(query.Get("ModuleColor"), Qrcode.DefaultModuleColor);
            return qrcode;
        }

        /// <summary>
        /// Build the query parameters describing the settings of the qrcode (the inverse of PrepareQrcode)
        /// </summary>
        /// <param name="barcode">barcode of Qrcode</param>
        /// <returns>NameValueCollection</returns>
        public static NameValueCollection PrepareHttpString2D(Qrcode barcode)
        {
            NameValueCollection query = new NameValueCollection();
            query.Add("Data", barcode.SetData);
            query.Add("ProcessTilde", "" + barcode.ApplyTilde);
            query.Add("Encoding", "" + (int)barcode.SetEncodingMode);
            query.Add("ECL", "" + (int)barcode.SetECL);
            query.Add("ECI", "" + barcode.SetECI);
            query.Add("FNC1Mode", "" + (int)barcode.SetFNC1);
            query.Add("StructuredAppend", "" + barcode.ApplyStructuredAppend);
            query.Add("StructuredAppendCount", "" + barcode.StructuredAppendCount);
            query.Add("StructuredAppendIndex", "" + barcode.StructuredAppendIndex);
            query.Add("Version", "" + (int)barcode.SetQrcodeVersion);
            query.Add("ImageFormat", WebUtils.ConvertImageFormat(barcode.SetImageFormat));
            query.Add("ResizeImage", "" + barcode.AutoSize);
            query.Add("UOM", "" + (int)barcode.SetUOM);
            query.Add("ModuleSize", "" + barcode.SetModuleSize);
            query.Add("LeftMargin", "" + barcode.SetLeftSpace);
            query.Add("RightMargin", "" + barcode.SetRightSpace);
            query.Add("TopMargin", "" + barcode.SetTopSpace);
            query.Add("BottomMargin", "" + barcode.SetBottomSpace);
            query.Add("Resolution", "" + barcode.SetDPI);
            query.Add("Rotate", "" + (int)barcode.SetRotation);
            query.Add("ImageWidth", "" + barcode.SetWidth);
            query.Add("ImageHeight", "" + barcode.SetHeight);
            query.Add("BackgroundColor", barcode.SetBackgroundColor.ToString());
            query.Add("ModuleColor", barcode.SetModuleColor.ToString());
            return query;
        }
    }
}
