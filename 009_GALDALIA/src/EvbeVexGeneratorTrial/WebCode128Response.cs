/*
 * Serves a Code 128 barcode image over HTTP from query-string settings, and builds the matching
 * query string from an existing barcode object. GenerateBarcode calls Prepare1D to copy each
 * recognised query key onto a fresh Code128 object, chooses the response content type from its
 * image format, and then has the object render the image to the response. PrepareHttpString1D
 * works the other way, writing every setting under the same key names that Prepare1D reads.
 */
using System;
using System.Web;
using GALDALIA.EvbeVexGeneratorTrial.Code128;
using System.IO;
using System.Collections.Specialized;
using System.Drawing.Imaging;

namespace GALDALIA.EvbeVexGeneratorTrial
{
    public class WebCode128Response
    {
        /// <summary>
        /// Generates the barcode image and send to http response
        /// </summary>
        public static void GenerateBarcode(System.Web.HttpRequest request, System.Web.HttpResponse response)
        {
            Code128.Code128 barcode = Prepare1D(request);
            // Set only for PNG, including the fallback below, and it selects the buffered output
            // path.
            bool isPNGFormat = false;
            if (barcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Gif)
            {
                response.ContentType = "image/gif";
            }
            else if (barcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Jpeg)
            {
                response.ContentType = "image/jpg";
            }
            else if (barcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Tiff)
            {
                response.ContentType = "image/tif";
            }
            else if (barcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Png)
            {
                response.ContentType = "image/png";
                isPNGFormat = true;
            }
            else if (barcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Bmp)
            {
                response.ContentType = "image/bmp";
            }
            else
            {
                // Any other format is replaced by PNG on the barcode itself, so the rendered image
                // matches the content type being sent.
                barcode.SetImageFormat = System.Drawing.Imaging.ImageFormat.Png;
                response.ContentType = "image/png";
                isPNGFormat = true;
            }


            // Non-PNG formats are rendered straight into the response stream, and the request
            // carries on normally after this method returns.
            if (isPNGFormat)//fix for IE issue with gamma encoded transparent PNG images
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // The PNG is rendered whole into memory, and Clear drops any output buffered
                    // so far, so the response body holds only the image.
                    response.Clear();
                    response.ContentType = "image/png";
                    barcode.GenerateBarcode(ms);

                    // WriteTo copies the entire memory stream to the response in one step.
                    ms.WriteTo(response.OutputStream);
                    // response.End sends the buffered output and stops the request, so nothing
                    // after this call runs on the PNG path.
                    response.End();
                }
            }
            else
            {
                // generate the barcode image to the http output stream   
                barcode.GenerateBarcode(response.OutputStream);
            }
        }

        /// <summary>
        /// Prepare the barocde object for image generation for 1D type barcode
        /// based on the HTTP query paramter passed in
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private static Code128.Code128 Prepare1D(HttpRequest request)
        {
            // Starts from the object's own defaults; any key missing from the query leaves the
            // matching property unchanged.
            Code128.Code128 barcode = new Code128.Code128();

            // NameValueCollection.Get returns null for an absent key and joins repeated values
            // with commas, so a key given twice passes both values to its parser as one string.
            NameValueCollection values = request.QueryString;
            if (values.Get("Type") != null)
            {
                // Type, UOM, Rotate, BearerBars and the two Codabar characters go through Parse
                // helpers; Type is the only one of these called without a default.
                barcode.SetType = Code128.Parse.ParseType(values.Get("Type"));
            }

            if (values.Get("Data") != null)
            {
                // Data and SData are stored exactly as given, with no parsing.
                barcode.SetData = values.Get("Data");
            }

            if (values.Get("AddCheckSum") != null)
            {
                // Each WebUtils parser receives the Code128 default for its setting as the second
                // argument.
                barcode.ApplyCheckDigit = WebUtils.ParseBool(values.Get("AddCheckSum"), Code128.Code128.DefaultAddCheckSum);
            }

            if (values.Get("ResizeImage") != null)
            {
                barcode.AutoSize = WebUtils.ParseBool(values.Get("ResizeImage"), Code128.Code128.DefaultResizeImage);
            }

            if (values.Get("UOM") != null)
            {
                barcode.SetUOM = Code128.Parse.ParseUnitOfMeasure(values.Get("UOM"), Code128.Code128.DefaultUOM);
            }

            if (values.Get("BarWidth") != null)
            {
                barcode.SetX = WebUtils.ParseFloat(values.Get("BarWidth"), Code128.Code128.DefaultBarWidth);
            }

            if (values.Get("BarHeight") != null)
            {
                barcode.SetY = WebUtils.ParseFloat(values.Get("BarHeight"), Code128.Code128.DefaultBarHeight);
            }

            if (values.Get("LeftMargin") != null)
            {
                barcode.SetLeftSpace = WebUtils.ParseFloat(values.Get("LeftMargin"), Code128.Code128.DefaultLeftMargin);
            }

            if (values.Get("RightMargin") != null)
            {
                barcode.SetRightSpace = WebUtils.ParseFloat(values.Get("RightMargin"), Code128.Code128.DefaultRightMargin);
            }

            if (values.Get("TopMargin") != null)
            {
                barcode.SetTopSpace = WebUtils.ParseFloat(values.Get("TopMargin"), Code128.Code128.DefaultTopMargin);
            }

            if (values.Get("BottomMargin") != null)
            {
                barcode.SetBottomSpace = WebUtils.ParseFloat(values.Get("BottomMargin"), Code128.Code128.DefaultBottomMargin);
            }

            if (values.Get("Resolution") != null)
            {
                // Resolution and UPCENumber are the only settings parsed as integers; the other
                // numeric settings are parsed as floats.
                barcode.SetDPI = WebUtils.ParseInt(values.Get("Resolution"), Code128.Code128.DefaultResolution);
            }

            if (values.Get("Rotate") != null)
            {
                barcode.SetRotation = Code128.Parse.ParseRotate(values.Get("Rotate"), Code128.Code128.DefaultRotate);
            }

            if (values.Get("ImageWidth") != null)
            {
                barcode.SetWidth = WebUtils.ParseFloat(values.Get("ImageWidth"), Code128.Code128.DefaultImageWidth);
            }

            if (values.Get("ImageHeight") != null)
            {
                barcode.SetHeight = WebUtils.ParseFloat(values.Get("ImageHeight"), Code128.Code128.DefaultImageHeight);
            }

            if (values.Get("BackgroundColor") != null)
            {
                barcode.SetBackgroundColor = WebUtils.ParseColor(values.Get("BackgroundColor"), Code128.Code128.DefaultBackgroundColor);
            }

            if (values.Get("BarColor") != null)
            {
                barcode.SetColor = WebUtils.ParseColor(values.Get("BarColor"), Code128.Code128.DefaultBarColor);
            }

            if (values.Get("ShowText") != null)
            {
                barcode.SetTextVisible = WebUtils.ParseBool(values.Get("ShowText"), Code128.Code128.DefaultShowText);
            }

            if (values.Get("TextFont") != null)
            {
                barcode.SetFont = WebUtils.ParseFont(values.Get("TextFont"), Code128.Code128.DefaultTextFont);
            }

            if (values.Get("TextFontColor") != null)
            {
                barcode.SetFontColor = WebUtils.ParseColor(values.Get("TextFontColor"), Code128.Code128.DefaultTextFontColor);
            }

            if (values.Get("ImageFormat") != null)
            {
                // GenerateBarcode later maps the format chosen here to a content type, and a
                // format outside its five checks becomes PNG at that point.
                barcode.SetImageFormat = WebUtils.ParseImageFormat(values.Get("ImageFormat"), Code128.Code128.DefaultImageFormat);
            }

            if (values.Get("SData") != null)
            {
                // SData, SSeparation, UPCENumber, InterGap and BearerBars are stored under the
                // short-named properties XD, XZ, ZX, IG and ZIF.
                barcode.XD = values.Get("SData");
            }

            if (values.Get("SSeparation") != null)
            {
                barcode.XZ = WebUtils.ParseFloat(values.Get("SSeparation"), Code128.Code128.DefaultSSeparation);
            }

            if (values.Get("UPCENumber") != null)
            {
                barcode.ZX = WebUtils.ParseInt(values.Get("UPCENumber"), Code128.Code128.DefaultUPCENumber);
            }

            if (values.Get("InterGap") != null)
            {
                barcode.IG = WebUtils.ParseFloat(values.Get("InterGap"), Code128.Code128.DefaultInterGap);
            }

            if (values.Get("N") != null)
            {
                barcode.SetWidetoNarrowXRatio = WebUtils.ParseFloat(values.Get("N"), Code128.Code128.DefaultN);
            }

            if (values.Get("ShowStartStopChar") != null)
            {
                barcode.SetStartStopCharsVisible = WebUtils.ParseBool(values.Get("ShowStartStopChar"), Code128.Code128.DefaultShowStartStopChar);
            }

            if (values.Get("BearerBars") != null)
            {
                barcode.ZIF = Code128.Parse.ParseSib(values.Get("BearerBars"), Code128.Code128.DefaultBearerBars);
            }

            if (values.Get("BearerBarWidth") != null)
            {
                barcode.XMY = WebUtils.ParseFloat(values.Get("BearerBarWidth"), Code128.Code128.DefaultBearerBarWidth);
            }

            if (values.Get("ProcessTilde") != null)
            {
                barcode.ApplyTilde = WebUtils.ParseBool(values.Get("ProcessTilde"), Code128.Code128.DefaultProcessTilde);
            }

            if (values.Get("CodabarStartChar") != null)
            {
                barcode.CBSC = Code128.Parse.ParseCsc(values.Get("CodabarStartChar"), Code128.Code128.DefaultCodabarStartChar);
            }

            if (values.Get("CodabarStopChar") != null)
            {
                barcode.CBEC = Code128.Parse.ParseCsc(values.Get("CodabarStopChar"), Code128.Code128.DefaultCodabarStopChar);
            }

            if (values.Get("BarHeightRatio") != null)
            {
                barcode.SetYRatio = WebUtils.ParseFloat(values.Get("BarHeightRatio"), Code128.Code128.DefaultBarHeightRatio);
            }

            return barcode;

        }

        /// <summary>
        /// Prepare the HTTP Query string values from a 1D barcode object
        /// </summary>
        /// <param name="barcode">1D barcode object</param>
        /// <returns></returns>
        public static NameValueCollection PrepareHttpString1D(Code128.Code128 barcode)
        {
            // Every key is added even when its value is null, so the collection always holds the
            // same 33 keys that Prepare1D reads.
            NameValueCollection values = new NameValueCollection();

            // Type, UOM, Rotate and BearerBars are cast to int before being written.
            values.Add("Type", ((int)barcode.SetType).ToString());
            values.Add("Data", barcode.SetData);
            // bool.ToString gives "True" or "False".
            values.Add("AddCheckSum", barcode.ApplyCheckDigit.ToString());
            values.Add("ResizeImage", barcode.AutoSize.ToString());
            values.Add("UOM", ((int)barcode.SetUOM).ToString());
            values.Add("BarWidth", barcode.SetX.ToString());
            values.Add("BarHeight", barcode.SetY.ToString());
            values.Add("LeftMargin", barcode.SetLeftSpace.ToString());
            values.Add("RightMargin", barcode.SetRightSpace.ToString());
            values.Add("TopMargin", barcode.SetTopSpace.ToString());
            values.Add("BottomMargin", barcode.SetBottomSpace.ToString());
            values.Add("Resolution", barcode.SetDPI.ToString());
            values.Add("Rotate", ((int)barcode.SetRotation).ToString());
            values.Add("ImageWidth", barcode.SetWidth.ToString());
            values.Add("ImageHeight", barcode.SetHeight.ToString());
            values.Add("BackgroundColor", barcode.SetBackgroundColor.ToString());
            values.Add("BarColor", barcode.SetColor.ToString());
            values.Add("ShowText", barcode.SetTextVisible.ToString());
            // Font and image format go through WebUtils converters instead of ToString.
            values.Add("TextFont", WebUtils.ConvertFont(barcode.SetFont));
            values.Add("TextFontColor", barcode.SetFontColor.ToString());
            values.Add("ImageFormat", WebUtils.ConvertImageFormat(barcode.SetImageFormat));
            values.Add("SData", barcode.XD);
            values.Add("SSeparation", barcode.XZ.ToString());
            values.Add("UPCENumber", barcode.ZX.ToString());
            values.Add("InterGap", barcode.IG.ToString());
            values.Add("N", barcode.SetWidetoNarrowXRatio.ToString());
            values.Add("ShowStartStopChar", barcode.SetStartStopCharsVisible.ToString());
            values.Add("BearerBars", ((int)barcode.ZIF).ToString());
            values.Add("BearerBarWidth", barcode.XMY.ToString());
            values.Add("ProcessTilde", barcode.ApplyTilde.ToString());
            values.Add("CodabarStartChar", barcode.CBSC.ToString());
            values.Add("CodabarStopChar", barcode.CBEC.ToString());
            values.Add("BarHeightRatio", barcode.SetYRatio.ToString());

            // Passing this collection back through Prepare1D sets every property whose value here
            // is not null, since every key is present.
            return values;
        }

    }

}
