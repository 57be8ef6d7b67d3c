/*
 * Serves a Datamatrix image over HTTP. GenerateBarcode builds a Datamatrix from the request's
 * query string through PrepareDatamatrix, picks the content type from its image format, and writes
 * the image to the response. PrepareHttpString2D goes the other way: it writes a Datamatrix's
 * settings under the same parameter names PrepareDatamatrix reads, so the two must change together
 * when a parameter is added or renamed.
 */
using System.Collections.Specialized;
using System.Web;
using System.IO;
using GALDALIA.NetWinBarcodeGeneratorTrial.All;

namespace GALDALIA.EvbeVexGeneratorTrial
{
    /// <summary>
    /// Response the request from the client and write the datamatrix to the stream
    /// </summary>
    public class WebDatamatrixResponse
    {
        /// <summary>
        /// Response the request from the client and write the datamatrix to the stream
        /// </summary>
        /// <param name="request">request from the client</param>
        /// <param name="response">stream to the client</param>
        public static void GenerateBarcode(HttpRequest request, HttpResponse response)
        {
            Datamatrix datamatrix = PrepareDatamatrix(request);
            // useBuffer marks the PNG path, which renders into memory first; the other recognised
            // formats are written straight to the response.
            bool useBuffer = false;
            // Formats are matched against the ImageFormat instances. A format matching none of the
            // five is replaced by PNG, so the image that is rendered and the content type sent
            // stay the same.
            if (datamatrix.SetImageFormat == System.Drawing.Imaging.ImageFormat.Gif)
            {
                response.ContentType = "image/gif";
            }
            else if (datamatrix.SetImageFormat == System.Drawing.Imaging.ImageFormat.Jpeg)
            {
                response.ContentType = "image/jpg";
            }
            else if (datamatrix.SetImageFormat == System.Drawing.Imaging.ImageFormat.Tiff)
            {
                response.ContentType = "image/tif";
            }
            else if (datamatrix.SetImageFormat == System.Drawing.Imaging.ImageFormat.Png)
            {
                response.ContentType = "image/png";
                useBuffer = true;
            }
            else if (datamatrix.SetImageFormat == System.Drawing.Imaging.ImageFormat.Bmp)
            {
                response.ContentType = "image/bmp";
            }
            else
            {
                datamatrix.SetImageFormat = System.Drawing.Imaging.ImageFormat.Png;
                response.ContentType = "image/png";
                useBuffer = true;
            }

            if (useBuffer)
            {
              // The whole PNG is rendered into a MemoryStream before anything is copied out, so if
              // rendering throws, none of the image reaches the response body.
              using (MemoryStream memStream = new MemoryStream())
              {
                  // HttpResponse.Clear drops buffered headers as well as output, which is why
                  // ContentType is set again right after it.
                  response.Clear();
                  response.ContentType = "image/png";
                  datamatrix.GenerateBarcode(memStream);
                  memStream.WriteTo(response.OutputStream);
                  // End sends the buffered output and stops processing of the request; the using
                  // block still disposes the memory stream.
                  response.End();
              }
            }
            else
            {
                // Non-PNG formats are written straight to the output stream without clearing or
                // ending the response, so the caller keeps control of the response afterwards.
                datamatrix.GenerateBarcode(response.OutputStream);
            }
        }

        private static Datamatrix PrepareDatamatrix(HttpRequest request)
        {
            // Only request.QueryString is read. Each key is applied only when present, so an
            // absent key keeps the value set by the Datamatrix constructor. Each present value
            // goes through a WebUtils or Parse helper that gets the matching Datamatrix default as
            // its second argument.
            Datamatrix datamatrix = new Datamatrix();

            // Set Data
            NameValueCollection query = request.QueryString;
            if (query.Get("Data") != null)
            {
                // Data is taken as text without parsing; NameValueCollection.Get joins repeated
                // keys with commas, so Data=a&Data=b gives "a,b".
                datamatrix.SetData = query.Get("Data");
            }

            // Set ProcessTilde
            if (query.Get("ProcessTilde") != null)
            {
                datamatrix.ApplyTilde = WebUtils.ParseBool(query.Get("ProcessTilde"), 
                    Datamatrix.DefaultProcessTilde);
            }

            // Set EncodingMode
            if (query.Get("Encoding") != null)
            {
                datamatrix.SetEncodingMode = Parse.ParseDatamatrixDataMode(query.Get("Encoding"), 
                    Datamatrix.DefaultEncoding);
            }

            // Set Format
            if (query.Get("Format") != null)
            {
                datamatrix.SetDatamatrixFormat = Parse.ParseDatamatrixFormatMode(query.Get("Format"), 
                    Datamatrix.DefaultFormat);
            }

            // Set FNC1
            if (query.Get("FNC1Mode") != null)
            {
                datamatrix.SetFNC1 = Parse.ParseDatamatrixFNC1(query.Get("FNC1Mode"), 
                    Datamatrix.DefaultFNC1Mode);
            }

            // Set ImageFormat
            if (query.Get("ImageFormat") != null)
            {
                // The format chosen here decides the content type and whether GenerateBarcode
                // buffers the image.
                datamatrix.SetImageFormat = WebUtils.ParseImageFormat(query.Get("ImageFormat"), Datamatrix.DefaultImageFormat);
            }

            // Set ResizeImage
            if (query.Get("ResizeImage") != null)
            {
                datamatrix.AutoSize = WebUtils.ParseBool(query.Get("ResizeImage"), Datamatrix.DefaultResizeImage);
            }

            // Set UnitOfMeasure
            if (query.Get("UOM") != null)
            {
                datamatrix.SetUOM = Parse.ParseUnitOfMeasure(query.Get("UOM"), Datamatrix.DefaultUOM);
            }

            // Set ModuleSize
            if (query.Get("ModuleSize") != null)
            {
                datamatrix.SetModuleSize = WebUtils.ParseFloat(query.Get("ModuleSize"), Datamatrix.DefaultModuleSize);
            }

            // Set LeftMargin
            if (query.Get("LeftMargin") != null)
            {
                datamatrix.SetLeftSpace = WebUtils.ParseFloat(query.Get("LeftMargin"), 
                    Datamatrix.DefaultLeftMargin);
            }

            // Set RightMargin
            if (query.Get("RightMargin") != null)
            {
                datamatrix.SetRightSpace = WebUtils.ParseFloat(query.Get("RightMargin"), 
                    Datamatrix.DefaultRightMargin);
            }

            // Set TopMargin
            if (query.Get("TopMargin") != null)
            {
                datamatrix.SetTopSpace = WebUtils.ParseFloat(query.Get("TopMargin"), 
                    Datamatrix.DefaultTopMargin);
            }

            // Set BottomMargin
            if (query.Get("BottomMargin") != null)
            {
                datamatrix.SetBottomSpace = WebUtils.ParseFloat(query.Get("BottomMargin"), 
                    Datamatrix.DefaultBottomMargin);
            }

            // Set Resolution
            if (query.Get("Resolution") != null)
            {
                datamatrix.SetDPI = WebUtils.ParseInt(query.Get("Resolution"), 
                    Datamatrix.DefaultResolution);
            }

            // Set Rotation
            if (query.Get("Rotate") != null)
            {
                datamatrix.SetRotation = Parse.ParseRotate(query.Get("Rotate"), 
                    Datamatrix.DefaultRotate);
            }

            // Set ImageWidth
            if (query.Get("ImageWidth") != null)
            {
                datamatrix.SetWidth = WebUtils.ParseFloat(query.Get("ImageWidth"), 
                    Datamatrix.DefaultImageWidth);
            }

            // Set ImageHeight
            if (query.Get("ImageHeight") != null)
            {
                datamatrix.SetHeight = WebUtils.ParseFloat(query.Get("ImageHeight"), 
                    Datamatrix.DefaultImageHeight);
            }

            // Set BackgroundColor
            if (query.Get("BackgroundColor") != null)
            {
                datamatrix.SetBackgroundColor = WebUtils.ParseColor(query.Get("BackgroundColor"), 
                    Datamatrix.DefaultBackgroundColor);
            }

            // Set ModuleColor
            if (query.Get("ModuleColor") != null)
            {
                datamatrix.SetModuleColor = WebUtils.ParseColor(query.Get("ModuleColor"), 
                    Datamatrix.DefaultModuleColor);
            }

            return datamatrix;
        }

        /// <summary>
        /// Build the query parameters describing the settings of the datamatrix
        /// </summary>
        /// <param name="barcode">barcode of Datamatrix</param>
        /// <returns>NameValueCollection</returns>
        public static NameValueCollection PrepareHttpString2D(Datamatrix barcode)
        {
            // Adds the same keys PrepareDatamatrix reads, one for one and in the same order. Enum
            // settings are written as integers, bools as True or False, and numbers through string
            // concatenation, which formats them with the current culture.
            NameValueCollection query = new NameValueCollection();

            // Set Data
            query.Add("Data", barcode.SetData);

            // Set ProcessTilde
            query.Add("ProcessTilde", "" + barcode.ApplyTilde);

            // Set EncodingMode
            query.Add("Encoding", "" + (int)barcode.SetEncodingMode);

            // Set Format
            query.Add("Format", "" + (int)barcode.SetDatamatrixFormat);

            // Set FNC1
            query.Add("FNC1Mode", "" + (int)barcode.SetFNC1);

            // Set ImageFormat
            query.Add("ImageFormat", WebUtils.ConvertImageFormat(barcode.SetImageFormat));

            // Set ResizeImage
            query.Add("ResizeImage", "" + barcode.AutoSize);

            // Set UnitOfMeasure
            query.Add("UOM", "" + (int)barcode.SetUOM);

            // Set ModuleSize
            query.Add("ModuleSize", "" + barcode.SetModuleSize);

            // Set LeftMargin
            query.Add("LeftMargin", "" + barcode.SetLeftSpace);

            // Set RightMargin
            query.Add("RightMargin", "" + barcode.SetRightSpace);

            // Set TopMargin
            query.Add("TopMargin", "" + barcode.SetTopSpace);

            // Set BottomMargin
            query.Add("BottomMargin", "" + barcode.SetBottomSpace);

            // Set Resolution
            query.Add("Resolution", "" + barcode.SetDPI);

            // Set Rotate
            query.Add("Rotate", "" + (int)barcode.SetRotation);

            // Set ImageWidth
            query.Add("ImageWidth", "" + barcode.SetWidth);

            // Set ImageHeight
            query.Add("ImageHeight", "" + barcode.SetHeight);

            // Set BackgroundColor
            query.Add("BackgroundColor", barcode.SetBackgroundColor.ToString());

            // Set ModuleColor
            query.Add("ModuleColor", barcode.SetModuleColor.ToString());

            return query;
        }
    }
}
