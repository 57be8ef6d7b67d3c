/*
 * Serves barcode images over HTTP with System.Web. GenerateBarcode builds a Planet from the query
 * string through ReadRequest, sets the response content type from the Planet's image format and
 * writes the generated image into the response. PrepareHttpString1D goes the other way, turning a
 * Planet's settings into a NameValueCollection under the same keys that ReadRequest reads. The
 * WebUtils and Parse helpers turn each text value into the setting's type.
 */
using System.Collections.Specialized;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using GALDALIA.EvbeVexGeneratorTrial.Planet;

namespace GALDALIA.EvbeVexGeneratorTrial
{
	/// <summary>
    /// Summary of Planet
    /// </summary>
    public class WebPlanetResponse
    {

        /// <summary>
        /// Generates the barcode and puts it in HttpResponse
        /// </summary>
        /// <param name="request">HttpRequest</param>
        /// <param name="response">HttpResponse</param>
        public static void GenerateBarcode(HttpRequest request, HttpResponse response)
        {
            // All settings come from the query string; the request body and headers are not read.
            var planet = ReadRequest(request);
            bool bPng = false;
            // Only the five ImageFormat static properties are recognised; any other value,
            // including null, is replaced by PNG below so the content type and the image written
            // later agree.
            if (planet.SetImageFormat == ImageFormat.Gif)
            {
                response.ContentType = "image/gif";
            }
            else if (planet.SetImageFormat == ImageFormat.Jpeg)
            {
                response.ContentType = "image/jpg";
            }
            else if (planet.SetImageFormat == ImageFormat.Tiff)
            {
                response.ContentType = "image/tif";
            }
            else if (planet.SetImageFormat == ImageFormat.Png)
            {
                response.ContentType = "image/png";
                bPng = true;
            }
            else if (planet.SetImageFormat == ImageFormat.Bmp)
            {
                response.ContentType = "image/bmp";
            }
            else
            {
                // default
                planet.SetImageFormat = ImageFormat.Png;
                response.ContentType = "image/png";
                bPng = true;
            }
            // PNG output is first built in a MemoryStream and then copied, while the other formats
            // are written straight to response.OutputStream.
            if (bPng == true)
            {
                using (MemoryStream memory = new MemoryStream())
                {
                    // Clear discards anything already buffered in the response, headers included,
                    // so the content type is set again afterwards.
                    response.Clear();
                    response.ContentType = "image/png";
                    planet.GenerateBarcode(memory);
                    memory.WriteTo(response.OutputStream);
                    // End finishes the response here, so nothing the caller writes later is added
                    // after the image.
                    response.End();
                }
            }
            else
            {
                // For the other formats the response is neither cleared nor ended, so anything
                // already buffered or written later by the caller shares the response with the
                // image.
                planet.GenerateBarcode(response.OutputStream);
            }
        }

        /// <summary>
        /// Extracts the parameters from HttpRequest
        /// </summary>
        /// <param name="request">HttpRequest</param>
        /// <returns>Barcode</returns>
        private static global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet ReadRequest(HttpRequest request)
        {
            // Starts from a new Planet, so any key missing from the query string leaves its
            // property at the value the Planet constructor gives it.
            var barcode = new global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet();
            // NameValueCollection.Get returns null for a missing key and joins repeated keys with
            // commas, so Data=a&Data=b arrives as "a,b".
            NameValueCollection queryString = request.QueryString;
            if (queryString.Get("Type") != null)
            {
                // Type is the only parsed key whose parser gets no Default fallback.
                barcode.SetType = Parse.ParseType(queryString.Get("Type"));
            }
            if (queryString.Get("Data") != null)
            {
                // Data and SData are copied as raw text, with no parsing.
                barcode.SetData = queryString.Get("Data");
            }
            if (queryString.Get("AddCheckSum") != null)
            {
                // Several keys differ from the property they set: AddCheckSum sets
                // ApplyCheckDigit, ResizeImage sets AutoSize, and BarWidth and BarHeight set SetX
                // and SetY.
                barcode.ApplyCheckDigit = WebUtils.ParseBool(queryString.Get("AddCheckSum"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultAddCheckSum);
            }
            if (queryString.Get("ResizeImage") != null)
            {
                barcode.AutoSize = WebUtils.ParseBool(queryString.Get("ResizeImage"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultResizeImage);
            }
            if (queryString.Get("UOM") != null)
            {
                barcode.SetUOM = Parse.ParseUnitOfMeasure(queryString.Get("UOM"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultUOM);
            }
            if (queryString.Get("BarWidth") != null)
            {
                barcode.SetX = WebUtils.ParseFloat(queryString.Get("BarWidth"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultBarWidth);
            }
            if (queryString.Get("BarHeight") != null)
            {
                barcode.SetY = WebUtils.ParseFloat(queryString.Get("BarHeight"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultBarHeight);
            }
            if (queryString.Get("LeftMargin") != null)
            {
                barcode.SetLeftSpace = WebUtils.ParseFloat(queryString.Get("LeftMargin"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultLeftMargin);
            }
            if (queryString.Get("RightMargin") != null)
            {
                barcode.SetRightSpace = WebUtils.ParseFloat(queryString.Get("RightMargin"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultRightMargin);
            }
            if (queryString.Get("TopMargin") != null)
            {
                barcode.SetTopSpace = WebUtils.ParseFloat(queryString.Get("TopMargin"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultTopMargin);
            }
            if (queryString.Get("BottomMargin") != null)
            {
                barcode.SetBottomSpace = WebUtils.ParseFloat(queryString.Get("BottomMargin"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultBottomMargin);
            }
            if (queryString.Get("Resolution") != null)
            {
                // Resolution and UPCENumber are the only keys read with ParseInt; the margin,
                // size, ratio and gap keys go through ParseFloat.
                barcode.SetDPI = WebUtils.ParseInt(queryString.Get("Resolution"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultResolution);
            }
            if (queryString.Get("Rotate") != null)
            {
                barcode.SetRotation = Parse.ParseRotate(queryString.Get("Rotate"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultRotate);
            }
            if (queryString.Get("ImageWidth") != null)
            {
                barcode.SetWidth = WebUtils.ParseFloat(queryString.Get("ImageWidth"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultImageWidth);
            }
            if (queryString.Get("ImageHeight") != null)
            {
                barcode.SetHeight = WebUtils.ParseFloat(queryString.Get("ImageHeight"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultImageHeight);
            }
            if (queryString.Get("BackgroundColor") != null)
            {
                barcode.SetBackgroundColor = WebUtils.ParseColor(queryString.Get("BackgroundColor"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultBackgroundColor);
            }
            if (queryString.Get("BarColor") != null)
            {
                barcode.SetColor = WebUtils.ParseColor(queryString.Get("BarColor"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultBarColor);
            }
            if (queryString.Get("ShowText") != null)
            {
                // ShowText, ShowStartStopChar and ProcessTilde are read through
                // WebUtils.ParseBool, like AddCheckSum and ResizeImage.
                barcode.SetTextVisible = WebUtils.ParseBool(queryString.Get("ShowText"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultShowText);
            }
            if (queryString.Get("TextFont") != null)
            {
                barcode.SetFont = WebUtils.ParseFont(queryString.Get("TextFont"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultTextFont);
            }
            if (queryString.Get("TextFontColor") != null)
            {
                barcode.SetFontColor = WebUtils.ParseColor(queryString.Get("TextFontColor"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultTextFontColor);
            }
            if (queryString.Get("ImageFormat") != null)
            {
                // The format parsed here decides the content type chosen in GenerateBarcode.
                barcode.SetImageFormat = WebUtils.ParseImageFormat(queryString.Get("ImageFormat"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultImageFormat);              
            }
            if (queryString.Get("SData") != null)
            {
                // Several keys set short-named properties: SData sets XD, SSeparation XZ,
                // UPCENumber ZX, InterGap IG, BearerBars ZIF, BearerBarWidth XMY, CodabarStartChar
                // CBSC and CodabarStopChar CBEC.
                barcode.XD = queryString.Get("SData");
            }
            if (queryString.Get("SSeparation") != null)
            {
                barcode.XZ = WebUtils.ParseFloat(queryString.Get("SSeparation"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultSSeparation);
            }
            if (queryString.Get("UPCENumber") != null)
            {
                barcode.ZX = WebUtils.ParseInt(queryString.Get("UPCENumber"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultUPCENumber);
            }
            if (queryString.Get("InterGap") != null)
            {
                barcode.IG = WebUtils.ParseFloat(queryString.Get("InterGap"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultInterGap);
            }
            if (queryString.Get("N") != null)
            {
                // The key N sets SetWidetoNarrowXRatio.
                barcode.SetWidetoNarrowXRatio = WebUtils.ParseFloat(queryString.Get("N"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultN);
            }
            if (queryString.Get("ShowStartStopChar") != null)
            {
                barcode.SetStartStopCharsVisible = WebUtils.ParseBool(queryString.Get("ShowStartStopChar"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultShowStartStopChar);
            }
            if (queryString.Get("BearerBars") != null)
            {
                // BearerBars and the two Codabar keys go through Parse rather than WebUtils, as do
                // Type, UOM and Rotate.
                barcode.ZIF = Parse.ParseSib(queryString.Get("BearerBars"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultBearerBars);
            }
            if (queryString.Get("BearerBarWidth") != null)
            {
                barcode.XMY = WebUtils.ParseFloat(queryString.Get("BearerBarWidth"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultBearerBarWidth);
            }
            if (queryString.Get("ProcessTilde") != null)
            {
                barcode.ApplyTilde = WebUtils.ParseBool(queryString.Get("ProcessTilde"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultProcessTilde);
            }
            if (queryString.Get("CodabarStartChar") != null)
            {
                barcode.CBSC = Parse.ParseCsc(queryString.Get("CodabarStartChar"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultCodabarStartChar);
            }
            if (queryString.Get("CodabarStopChar") != null)
            {
                barcode.CBEC = Parse.ParseCsc(queryString.Get("CodabarStopChar"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultCodabarStopChar);
            }
            if (queryString.Get("BarHeightRatio") != null)
            {
                // BarHeightRatio sets SetYRatio, apart from BarHeight, which sets SetY.
                barcode.SetYRatio = WebUtils.ParseFloat(queryString.Get("BarHeightRatio"), global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet.DefaultBarHeightRatio);
            }
            // No image has been generated yet; GenerateBarcode does that after choosing the
            // content type.
            return barcode;
        }

        /// <summary>
        /// Extracts the parameters from Barcode and returns a NameValueCollection
        /// </summary>
        /// <param name="barcode">Barcode</param>
        /// <returns>Barcode</returns>
        public static NameValueCollection PrepareHttpString1D(global::GALDALIA.EvbeVexGeneratorTrial.Planet.Planet barcode)
        {
            // Writes each of the 33 keys that ReadRequest reads exactly once, including those
            // still at their defaults.
            NameValueCollection nameValueCollection = new NameValueCollection();
            // Type, UOM, Rotate and BearerBars are written as integer values rather than names.
            nameValueCollection.Add("Type", ((int)barcode.SetType) + "");
            // A null Data or SData is added as a null value.
            nameValueCollection.Add("Data", barcode.SetData);
            // Appending "" formats each value with its ToString, so booleans become "True" or
            // "False" and numbers follow the current culture, which writes 1.5 as "1,5" under a
            // comma-decimal culture.
            nameValueCollection.Add("AddCheckSum", barcode.ApplyCheckDigit + "");
            nameValueCollection.Add("ResizeImage", barcode.AutoSize + "");
            nameValueCollection.Add("UOM", ((int)barcode.SetUOM) + "");
            nameValueCollection.Add("BarWidth", barcode.SetX + "");
            nameValueCollection.Add("BarHeight", barcode.SetY + "");
            nameValueCollection.Add("LeftMargin", barcode.SetLeftSpace + "");
            nameValueCollection.Add("RightMargin", barcode.SetRightSpace + "");
            nameValueCollection.Add("TopMargin", barcode.SetTopSpace + "");
            nameValueCollection.Add("BottomMargin", barcode.SetBottomSpace + "");
            nameValueCollection.Add("Resolution", barcode.SetDPI + "");
            nameValueCollection.Add("Rotate", ((int)barcode.SetRotation) + "");
            nameValueCollection.Add("ImageWidth", barcode.SetWidth + "");
            nameValueCollection.Add("ImageHeight", barcode.SetHeight + "");
            // Colors are written with their own ToString, while the font and image format go
            // through the WebUtils converters.
            nameValueCollection.Add("BackgroundColor", barcode.SetBackgroundColor.ToString());
            nameValueCollection.Add("BarColor", barcode.SetColor.ToString());
            nameValueCollection.Add("ShowText", barcode.SetTextVisible + "");
            nameValueCollection.Add("TextFont", WebUtils.ConvertFont(barcode.SetFont));
            nameValueCollection.Add("TextFontColor", barcode.SetFontColor.ToString());
            nameValueCollection.Add("ImageFormat", WebUtils.ConvertImageFormat(barcode.SetImageFormat));
            nameValueCollection.Add("SData", barcode.XD);
            nameValueCollection.Add("SSeparation", barcode.XZ + "");
            nameValueCollection.Add("UPCENumber", barcode.ZX + "");
            nameValueCollection.Add("InterGap", barcode.IG + "");
            nameValueCollection.Add("N", barcode.SetWidetoNarrowXRatio + "");
            nameValueCollection.Add("ShowStartStopChar", barcode.SetStartStopCharsVisible + "");
            nameValueCollection.Add("BearerBars", ((int)barcode.ZIF) + "");
            nameValueCollection.Add("BearerBarWidth", barcode.XMY + "");
            nameValueCollection.Add("ProcessTilde", barcode.ApplyTilde + "");
            // CodabarStartChar and CodabarStopChar are not cast to int, so they are written with
            // their type's ToString.
            nameValueCollection.Add("CodabarStartChar", barcode.CBSC + "");
            nameValueCollection.Add("CodabarStopChar", barcode.CBEC + "");
            nameValueCollection.Add("BarHeightRatio", barcode.SetYRatio + "");
            return nameValueCollection;
        }
    }
}
