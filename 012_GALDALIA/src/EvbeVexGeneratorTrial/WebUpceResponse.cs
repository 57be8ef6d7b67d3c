/*
 * Serves a barcode image over HTTP from query-string settings and can also turn a configured Upce
 * back into name/value pairs. GenerateBarcode first calls ParseParams, which starts from a new
 * Upce and overrides only the settings whose keys appear in the request. It then picks the
 * response content type from the chosen image format and renders the image. PrepareHttpString1D
 * writes the same 33 keys that ParseParams reads, in the same order, so its output uses the key
 * names GenerateBarcode expects.
 */
namespace GALDALIA.EvbeVexGeneratorTrial
{
    using System;
    using System.Web;
    using System.Drawing.Imaging;
    using System.Collections.Specialized;
    using GALDALIA.EvbeVexGeneratorTrial.Upce;

    /// <summary>
    /// Has no instance state; both public entry points are static, and each request builds its own
    /// Upce.
    /// </summary>
    public class WebUpceResponse
	{
        /// <summary>
		/// Prepares barcode and sends it to the response.
		/// </summary>
		/// <param name="request"></param>
		/// <param name="response"></param>
		public static void GenerateBarcode(HttpRequest request, HttpResponse response)
		{
            // Parsing happens before any header is set, so the content type below follows the
            // ImageFormat key if given, otherwise the format Upce starts with.
            Upce.Upce generator = ParseParams(request);

            // Only the PNG path, including the fallback for an unrecognised format, buffers the
            // image in memory; every other format streams straight into the response.
            bool memStreamMode = false;
            // Set a default content type for the image
            if (generator.SetImageFormat == ImageFormat.Gif)
                response.ContentType = "image/gif";
            else if (generator.SetImageFormat == ImageFormat.Jpeg)
                response.ContentType = "image/jpg";
            else if (generator.SetImageFormat == ImageFormat.Tiff)
                response.ContentType = "image/tif";
            else if (generator.SetImageFormat == ImageFormat.Png)
            {
                response.ContentType = "image/png";
                memStreamMode = true;
            }
            else if (generator.SetImageFormat == ImageFormat.Bmp)
                response.ContentType = "image/bmp";
            else
            {
                // Default
                generator.SetImageFormat = ImageFormat.Png;
                // The generator was just switched to PNG, so the rendered bytes match the content
                // type set here.
                response.ContentType = "image/png";
                memStreamMode = true;
            }

            // Check whether the MemoryStream is needed for the generator outputs
            if (memStreamMode)
            {
                // Sometimes during PNG generator using the direct method, the differences in response 
                // were observed during the barcode reading process.
                using (System.IO.MemoryStream str = new System.IO.MemoryStream())
                {
                    // Clear drops any output already buffered for this response before the image
                    // goes out, and the content type is set again right after it.
                    response.Clear();
                    response.ContentType = "image/png";

                    // The whole image is rendered into the memory stream first, then copied to the
                    // output in one WriteTo call.
                    generator.GenerateBarcode(str);
                    str.WriteTo(response.OutputStream);

                    // End finishes the response right after the PNG bytes, so nothing more is
                    // appended to it; the using block still disposes the memory stream.
                    response.End();
                }
            }
            else
            {
                // Non-PNG formats write directly into the live output stream with no Clear or End,
                // so anything already buffered stays ahead of the image bytes.
                generator.GenerateBarcode(response.OutputStream);
            }
		}

        /// <summary>
		/// Parses an incoming request string and populates the Barcode instance
		/// with the information in it.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		private static Upce.Upce ParseParams(HttpRequest request)
		{
			// Settings not named in the query string keep whatever the Upce constructor sets.
			Upce.Upce barcode = new Upce.Upce();

			NameValueCollection queryString = request.QueryString;

			// Every setting follows the same pattern: its key is read only when present, and the
			// text is converted by a WebUtils or Parse helper; all but the Type parser also
			// receive the matching Upce default constant.
			if (queryString.Get("Type") != null) 
                barcode.SetType = Parse.ParseType(queryString.Get("Type"));

			// Data and SData are copied as raw strings, with no conversion or check here.
			if (queryString.Get("Data") != null) 
				barcode.SetData = queryString.Get("Data");

			if (queryString.Get("AddCheckSum") != null) 
				barcode.ApplyCheckDigit = WebUtils.ParseBool(queryString.Get("AddCheckSum"), Upce.Upce.DefaultAddCheckSum);

			if (queryString.Get("ResizeImage") != null) 
				barcode.AutoSize = WebUtils.ParseBool(queryString.Get("ResizeImage"), Upce.Upce.DefaultResizeImage);

			if (queryString.Get("UOM") != null) 
                barcode.SetUOM = Parse.ParseUnitOfMeasure(queryString.Get("UOM"), Upce.Upce.DefaultUOM);

			if (queryString.Get("BarWidth") != null) 
				barcode.SetX = WebUtils.ParseFloat(queryString.Get("BarWidth"), Upce.Upce.DefaultBarWidth);

			if (queryString.Get("BarHeight") != null) 
				barcode.SetY = WebUtils.ParseFloat(queryString.Get("BarHeight"), Upce.Upce.DefaultBarHeight);

			if (queryString.Get("LeftMargin") != null) 
				barcode.SetLeftSpace = WebUtils.ParseFloat(queryString.Get("LeftMargin"), Upce.Upce.DefaultLeftMargin);

			if (queryString.Get("RightMargin") != null) 
				barcode.SetRightSpace = WebUtils.ParseFloat(queryString.Get("RightMargin"), Upce.Upce.DefaultRightMargin);

			if (queryString.Get("TopMargin") != null) 
				barcode.SetTopSpace = WebUtils.ParseFloat(queryString.Get("TopMargin"), Upce.Upce.DefaultTopMargin);

			if (queryString.Get("BottomMargin") != null) 
				barcode.SetBottomSpace = WebUtils.ParseFloat(queryString.Get("BottomMargin"), Upce.Upce.DefaultBottomMargin);

			// Resolution and UPCENumber are parsed as integers, and the other numeric settings as
			// floats.
			if (queryString.Get("Resolution") != null) 
				barcode.SetDPI = WebUtils.ParseInt(queryString.Get("Resolution"), Upce.Upce.DefaultResolution);
			
			if (queryString.Get("Rotate") != null) 
                barcode.SetRotation = Parse.ParseRotate(queryString.Get("Rotate"), Upce.Upce.DefaultRotate);

			if (queryString.Get("ImageWidth") != null) 
				barcode.SetWidth = WebUtils.ParseFloat(queryString.Get("ImageWidth"), Upce.Upce.DefaultImageWidth);

			if (queryString.Get("ImageHeight") != null) 
				barcode.SetHeight = WebUtils.ParseFloat(queryString.Get("ImageHeight"), Upce.Upce.DefaultImageHeight);

			if (queryString.Get("BackgroundColor") != null) 
				barcode.SetBackgroundColor = WebUtils.ParseColor(queryString.Get("BackgroundColor"), Upce.Upce.DefaultBackgroundColor);

			if (queryString.Get("BarColor") != null) 
				barcode.SetColor = WebUtils.ParseColor(queryString.Get("BarColor"), Upce.Upce.DefaultBarColor);

			if (queryString.Get("ShowText") != null) 
				barcode.SetTextVisible = WebUtils.ParseBool(queryString.Get("ShowText"), Upce.Upce.DefaultShowText);

			if (queryString.Get("TextFont") != null) 
				barcode.SetFont = WebUtils.ParseFont(queryString.Get("TextFont"), Upce.Upce.DefaultTextFont);

			if (queryString.Get("TextFontColor") != null) 
				barcode.SetFontColor = WebUtils.ParseColor(queryString.Get("TextFontColor"), Upce.Upce.DefaultTextFontColor);

			if (queryString.Get("ImageFormat") != null)
				barcode.SetImageFormat = WebUtils.ParseImageFormat(queryString.Get("ImageFormat"), Upce.Upce.DefaultImageFormat);

			if (queryString.Get("SData") != null) 
				barcode.XD = queryString.Get("SData");

			// The parsed SSeparation value is cast to float before it is stored in XZ.
			if (queryString.Get("SSeparation") != null) 
				barcode.XZ = (float) WebUtils.ParseFloat(queryString.Get("SSeparation"), Upce.Upce.DefaultSSeparation);

			if (queryString.Get("UPCENumber") != null) 
				barcode.SetUpceNumberSystem = WebUtils.ParseInt(queryString.Get("UPCENumber"), Upce.Upce.DefaultUPCENumber);

			if (queryString.Get("InterGap") != null) 
				barcode.IG = WebUtils.ParseFloat(queryString.Get("InterGap"), Upce.Upce.DefaultInterGap);

			if (queryString.Get("N") != null) 
				barcode.SetWidetoNarrowXRatio = WebUtils.ParseFloat(queryString.Get("N"), Upce.Upce.DefaultN);

			if (queryString.Get("ShowStartStopChar") != null) 
				barcode.SetStartStopCharsVisible = WebUtils.ParseBool(queryString.Get("ShowStartStopChar"), Upce.Upce.DefaultShowStartStopChar);

			// BearerBars is parsed by Parse.ParseSib into ZIF, and BearerBarWidth by ParseFloat
			// into XMY.
			if (queryString.Get("BearerBars") != null) 
				barcode.ZIF = Parse.ParseSib(queryString.Get("BearerBars"), Upce.Upce.DefaultBearerBars);

			if (queryString.Get("BearerBarWidth") != null) 
				barcode.XMY = WebUtils.ParseFloat (queryString.Get("BearerBarWidth"), Upce.Upce.DefaultBearerBarWidth);

			if (queryString.Get("ProcessTilde") != null) 
				barcode.ApplyTilde = WebUtils.ParseBool (queryString.Get("ProcessTilde"), Upce.Upce.DefaultProcessTilde);

            // Both Codabar keys share Parse.ParseCsc, but each passes its own default constant.
            if (queryString.Get("CodabarStartChar") != null) 
                barcode.CBSC = Parse.ParseCsc(queryString.Get("CodabarStartChar"), Upce.Upce.DefaultCodabarStartChar);

            if (queryString.Get("CodabarStopChar") != null) 
                barcode.CBEC = Parse.ParseCsc(queryString.Get("CodabarStopChar"), Upce.Upce.DefaultCodabarStopChar);
            
            if (queryString.Get("BarHeightRatio") != null) 
				barcode.SetYRatio = WebUtils.ParseFloat(queryString.Get("BarHeightRatio"), Upce.Upce.DefaultBarHeightRatio);
            
			// The returned Upce is configured but has not rendered anything yet.
			return barcode;
		}

		/// <summary>
		/// Convert an instance of Barcode into a NameValueCollection.
		/// </summary>
		/// <param name="barcode"></param>
		/// <returns></returns>
		public static NameValueCollection PrepareHttpString1D(Upce.Upce barcode)
		{
			// Builds one entry per setting, using the same keys and order as ParseParams.
			NameValueCollection params_Renamed = new NameValueCollection();

			// Type, UOM, Rotate and BearerBars are cast to int, so they are written as numbers
			// rather than names.
			params_Renamed.Add("Type", ((int)barcode.SetType) + "");
            params_Renamed.Add("Data", barcode.SetData);
			// Booleans and numbers become text through string concatenation, which uses their
			// ToString formatting, so floats follow the current culture's number format.
			params_Renamed.Add("AddCheckSum", (barcode.ApplyCheckDigit) + "");
			params_Renamed.Add("ResizeImage", (barcode.AutoSize) + "");
			params_Renamed.Add("UOM", ((int)barcode.SetUOM) + "");
			params_Renamed.Add("BarWidth", (barcode.SetX) + "");
			params_Renamed.Add("BarHeight", (barcode.SetY) + "");
			params_Renamed.Add("LeftMargin", (barcode.SetLeftSpace) + "");
			params_Renamed.Add("RightMargin", (barcode.SetRightSpace) + "");
			params_Renamed.Add("TopMargin", (barcode.SetTopSpace) + "");
			params_Renamed.Add("BottomMargin", (barcode.SetBottomSpace) + "");
			params_Renamed.Add("Resolution", (barcode.SetDPI) + "");
			params_Renamed.Add("Rotate", ((int)barcode.SetRotation) + "");
			params_Renamed.Add("ImageWidth", (barcode.SetWidth) + "");
			params_Renamed.Add("ImageHeight", (barcode.SetHeight) + "");
			// Colour settings use their own ToString output, while font and image format go
			// through WebUtils.ConvertFont and WebUtils.ConvertImageFormat.
			params_Renamed.Add("BackgroundColor", barcode.SetBackgroundColor .ToString());
			params_Renamed.Add("BarColor", barcode.SetColor.ToString());
			params_Renamed.Add("ShowText", (barcode.SetTextVisible) + "");
			params_Renamed.Add("TextFont", WebUtils.ConvertFont(barcode.SetFont));
			params_Renamed.Add("TextFontColor", barcode.SetFontColor.ToString());
			params_Renamed.Add("ImageFormat", WebUtils.ConvertImageFormat(barcode.SetImageFormat));
			// SData is written as is from XD, so a null value gives an entry holding null.
			params_Renamed.Add("SData", barcode.XD);
			params_Renamed.Add("SSeparation", (barcode.XZ) + "");
			params_Renamed.Add("UPCENumber", (barcode.SetUpceNumberSystem) + "");
			params_Renamed.Add("InterGap", (barcode.IG) + "");
			params_Renamed.Add("N", (barcode.SetWidetoNarrowXRatio) + "");
			params_Renamed.Add("ShowStartStopChar", (barcode.SetStartStopCharsVisible) + "");
			params_Renamed.Add("BearerBars", ((int)barcode.ZIF) + "");
			params_Renamed.Add("BearerBarWidth", (barcode.XMY) + "");
			params_Renamed.Add("ProcessTilde", (barcode.ApplyTilde) + "");
			params_Renamed.Add("CodabarStartChar", barcode.CBSC .ToString());
			params_Renamed.Add("CodabarStopChar", barcode.CBEC.ToString());
			params_Renamed.Add("BarHeightRatio", (barcode.SetYRatio) + "");
            			
			return params_Renamed;
		}
	}
}
