namespace GALDALIA.EvbeVexGeneratorTrial
{
    using System.Web;
    using GALDALIA.EvbeVexGeneratorTrial.Supports;
    using GALDALIA.EvbeVexGeneratorTrial.Ean8;
    using System.Collections.Specialized;

    /// <summary>
    /// Web handling utility
    /// </summary>
    public class WebEan8Response
    {
        public static void GenerateBarcode(HttpRequest request, HttpResponse response)
        {
            Ean8.Ean8 barcode = prepareBarcodeInstance(request);
            bool isPngRequested = false;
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
                isPngRequested = true;
            }
            else if (barcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Bmp)
            {
                response.ContentType = "image/bmp";
            }
            else
            {
                barcode.SetImageFormat = System.Drawing.Imaging.ImageFormat.Png;
                response.ContentType = "image/png";
                isPngRequested = true;
            }

            //Generate the image and stream it back to browser
            if (isPngRequested)
            {
                //To prevent AccessViolation while encoding PNG to stream, we've to use MemoryStream
                using (System.IO.MemoryStream imageStream = new System.IO.MemoryStream())
                {
                    response.Clear();
                    response.ContentType = "image/png";
                    barcode.GenerateBarcode(imageStream);
                    imageStream.WriteTo(response.OutputStream);
                    response.End();
                }
            }
            else
            {
                barcode.GenerateBarcode(response.OutputStream);
            }
        }

        /// <summary>
        /// Prepare 1-D barcode instance
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private static Ean8.Ean8 prepareBarcodeInstance(HttpRequest request)
        {
            Ean8.Ean8 barcode = new Ean8.Ean8();
            NameValueCollection nameValue = request.QueryString;
            if (nameValue.Get("Type") != null)
            {
                barcode.SetType = Parse.ParseType(nameValue.Get("Type"));
            }
            if (nameValue.Get("Data") != null)
            {
                barcode.SetData = nameValue.Get("Data");
            }
            if (nameValue.Get("AddCheckSum") != null)
            {
                barcode.ApplyCheckDigit = WebUtils.ParseBool(nameValue.Get("AddCheckSum"), Ean8.Ean8.DefaultAddCheckSum);
            }
            if (nameValue.Get("ResizeImage") != null)
            {
                barcode.AutoSize = WebUtils.ParseBool(nameValue.Get("ResizeImage"), Ean8.Ean8.DefaultResizeImage);
            }
            if (nameValue.Get("UOM") != null)
            {
                barcode.SetUOM = Parse.ParseUnitOfMeasure(nameValue.Get("UOM"), Ean8.Ean8.DefaultUOM);
            }
            if (nameValue.Get("BarWidth") != null)
            {
                barcode.SetX = WebUtils.ParseFloat(nameValue.Get("BarWidth"), Ean8.Ean8.DefaultBarWidth);
            }
            if (nameValue.Get("BarHeight") != null)
            {
                barcode.SetY = WebUtils.ParseFloat(nameValue.Get("BarHeight"), Ean8.Ean8.DefaultBarHeight);
            }
            if (nameValue.Get("LeftMargin") != null)
            {
                barcode.SetLeftSpace = WebUtils.ParseFloat(nameValue.Get("LeftMargin"), Ean8.Ean8.DefaultLeftMargin);
            }
            if (nameValue.Get("RightMargin") != null)
            {
                barcode.SetRightSpace = WebUtils.ParseFloat(nameValue.Get("RightMargin"), Ean8.Ean8.DefaultRightMargin);
            }
            if (nameValue.Get("TopMargin") != null)
            {
                barcode.SetTopSpace = WebUtils.ParseFloat(nameValue.Get("TopMargin"), Ean8.Ean8.DefaultTopMargin);
            }
            if (nameValue.Get("BottomMargin") != null)
            {
                barcode.SetBottomSpace = WebUtils.ParseFloat(nameValue.Get("BottomMargin"), Ean8.Ean8.DefaultBottomMargin);
            }
            if (nameValue.Get("Resolution") != null)
            {
                barcode.SetDPI = WebUtils.ParseInt(nameValue.Get("Resolution"), Ean8.Ean8.DefaultResolution);
            }
            if (nameValue.Get("Rotate") != null)
            {
                barcode.SetRotation = Parse.ParseRotate(nameValue.Get("Rotate"), Ean8.Ean8.DefaultRotate);
            }
            if (nameValue.Get("ImageWidth") != null)
            {
                barcode.SetWidth = WebUtils.ParseFloat(nameValue.Get("ImageWidth"), Ean8.Ean8.DefaultImageWidth);
            }
            if (nameValue.Get("ImageHeight") != null)
            {
                barcode.SetHeight = WebUtils.ParseFloat(nameValue.Get("ImageHeight"), Ean8.Ean8.DefaultImageHeight);
            }
            if (nameValue.Get("BackgroundColor") != null)
            {
                barcode.SetBackgroundColor = WebUtils.ParseColor(nameValue.Get("BackgroundColor"), Ean8.Ean8.DefaultBackgroundColor);
            }
            if (nameValue.Get("BarColor") != null)
            {
                barcode.SetColor = WebUtils.ParseColor(nameValue.Get("BarColor"), Ean8.Ean8.DefaultBarColor);
            }
            if (nameValue.Get("ShowText") != null)
            {
                barcode.SetTextVisible = WebUtils.ParseBool(nameValue.Get("ShowText"), Ean8.Ean8.DefaultShowText);
            }
            if (nameValue.Get("TextFont") != null)
            {
                barcode.SetFont = WebUtils.ParseFont(nameValue.Get("TextFont"), Ean8.Ean8.DefaultTextFont);
            }
            if (nameValue.Get("TextFontColor") != null)
            {
                barcode.SetFontColor = WebUtils.ParseColor(nameValue.Get("TextFontColor"), Ean8.Ean8.DefaultTextFontColor);
            }
            if (nameValue.Get("ImageFormat") != null)
            {
                barcode.SetImageFormat = WebUtils.ParseImageFormat(nameValue.Get("ImageFormat"), Ean8.Ean8.DefaultImageFormat);
            }
            if (nameValue.Get("SData") != null)
            {
                barcode.XD = nameValue.Get("SData");
            }
            if (nameValue.Get("SSeparation") != null)
            {
                barcode.XZ = WebUtils.ParseFloat(nameValue.Get("SSeparation"), Ean8.Ean8.DefaultSSeparation);
            }
            if (nameValue.Get("UPCENumber") != null)
            {
                barcode.ZX = WebUtils.ParseInt(nameValue.Get("UPCENumber"), Ean8.Ean8.DefaultUPCENumber);
            }
            if (nameValue.Get("InterGap") != null)
            {
                barcode.IG = WebUtils.ParseFloat(nameValue.Get("InterGap"), Ean8.Ean8.DefaultInterGap);
            }
            if (nameValue.Get("N") != null)
            {
                barcode.SetWidetoNarrowXRatio = WebUtils.ParseFloat(nameValue.Get("N"), Ean8.Ean8.DefaultN);
            }
            if (nameValue.Get("ShowStartStopChar") != null)
            {
                barcode.SetStartStopCharsVisible = WebUtils.ParseBool(nameValue.Get("ShowStartStopChar"), Ean8.Ean8.DefaultShowStartStopChar);
            }
            if (nameValue.Get("BearerBars") != null)
            {
                barcode.ZIF = Parse.ParseSib(nameValue.Get("BearerBars"), Ean8.Ean8.DefaultBearerBars);
            }
            if (nameValue.Get("BearerBarWidth") != null)
            {
                barcode.XMY = WebUtils.ParseFloat(nameValue.Get("BearerBarWidth"), Ean8.Ean8.DefaultBearerBarWidth);
            }
            if (nameValue.Get("ProcessTilde") != null)
            {
                barcode.ApplyTilde = WebUtils.ParseBool(nameValue.Get("ProcessTilde"), Ean8.Ean8.DefaultProcessTilde);
            }
            if (nameValue.Get("CodabarStartChar") != null)
            {
                barcode.CBSC = Parse.ParseCsc(nameValue.Get("CodabarStartChar"), Ean8.Ean8.DefaultCodabarStartChar);
            }
            if (nameValue.Get("CodabarStopChar") != null)
            {
                barcode.CBEC = Parse.ParseCsc(nameValue.Get("CodabarStopChar"), Ean8.Ean8.DefaultCodabarStopChar);
            }
            if (nameValue.Get("BarHeightRatio") != null)
            {
                barcode.SetYRatio = WebUtils.ParseFloat(nameValue.Get("BarHeightRatio"), Ean8.Ean8.DefaultBarHeightRatio);
            }
            return barcode;
        }

        /// <summary>
        /// for 1D barcodes
        /// </summary>
        /// <param name="barcode">BarcodeEngine instance</param>
        /// <returns>encoded url string containing properties as it wants</returns>
        public static NameValueCollection PrepareHttpString1D(Ean8.Ean8 barcode)
        {
            NameValueCollection nameValue = new NameValueCollection();
            nameValue.Add("Type", ((int)(barcode.SetType)) + "");
            nameValue.Add("Data", barcode.SetData);
            nameValue.Add("AddCheckSum", barcode.ApplyCheckDigit + "");
            nameValue.Add("ResizeImage", barcode.AutoSize + "");
            nameValue.Add("UOM", ((int)(barcode.SetUOM)) + "");
            nameValue.Add("BarWidth", barcode.SetX + "");
            nameValue.Add("BarHeight", barcode.SetY + "");
            nameValue.Add("LeftMargin", barcode.SetLeftSpace + "");
            nameValue.Add("RightMargin", barcode.SetRightSpace + "");
            nameValue.Add("TopMargin", barcode.SetTopSpace + "");
            nameValue.Add("BottomMargin", barcode.SetBottomSpace + "");
            nameValue.Add("Resolution", barcode.SetDPI + "");
            nameValue.Add("Rotate", ((int)(barcode.SetRotation)) + "");
            nameValue.Add("ImageWidth", barcode.SetWidth + "");
            nameValue.Add("ImageHeight", barcode.SetHeight + "");
            nameValue.Add("BackgroundColor", barcode.SetBackgroundColor.ToString());
            nameValue.Add("BarColor", barcode.SetColor.ToString());
            nameValue.Add("ShowText", barcode.SetTextVisible + "");
            nameValue.Add("TextFont", WebUtils.ConvertFont(barcode.SetFont));
            nameValue.Add("TextFontColor", barcode.SetFontColor.ToString());
            nameValue.Add("ImageFormat", WebUtils.ConvertImageFormat(barcode.SetImageFormat));
            nameValue.Add("SData", barcode.XD);
            nameValue.Add("SSeparation", barcode.XZ + "");
            nameValue.Add("UPCENumber", barcode.ZX + "");
            nameValue.Add("InterGap", barcode.IG + "");
            nameValue.Add("N", barcode.SetWidetoNarrowXRatio + "");
            nameValue.Add("ShowStartStopChar", barcode.SetStartStopCharsVisible + "");
            nameValue.Add("BearerBars", ((int)(barcode.ZIF)) + "");
            nameValue.Add("BearerBarWidth", barcode.XMY + "");
            nameValue.Add("ProcessTilde", barcode.ApplyTilde + "");
            nameValue.Add("CodabarStartChar", barcode.CBSC.ToString());
            nameValue.Add("CodabarStopChar", barcode.CBEC.ToString());
            nameValue.Add("BarHeightRatio", barcode.SetYRatio + "");
            return nameValue;
        }
    }
}
