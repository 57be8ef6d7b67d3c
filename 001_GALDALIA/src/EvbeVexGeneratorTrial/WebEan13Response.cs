using System;
using System.Collections.Specialized;
using System.IO;
using System.Web;

using GALDALIA.EvbeVexGeneratorTrial.Ean13;

namespace GALDALIA.EvbeVexGeneratorTrial
{
	public class WebEan13Response
	{
		/// <summary>
		/// Generates a barcode from the parameter values found in the HttpRequest and writes the output to the HttpResponse.
		/// </summary>
		/// <param name="request">The HTTP request values containing the parameter values that will be used to generate the barcode.</param>
		/// <param name="response">The HTTP response that will contain the generated barcode.</param>
		public static void GenerateBarcode(HttpRequest request, HttpResponse response)
		{

			Ean13.Ean13 barcode = GetEan13FromHttpRequest(request);
			bool requiresBuffering = false;

			if (barcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Gif)
				response.ContentType = "image/gif";
			else if (barcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Jpeg)
				response.ContentType = "image/jpg";
			else if (barcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Tiff)
				response.ContentType = "image/tif";
			else if (barcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Png)
			{
				response.ContentType = "image/png";
				requiresBuffering = true;
			}
			else if (barcode.SetImageFormat == System.Drawing.Imaging.ImageFormat.Bmp)
				response.ContentType = "image/bmp";
			else
			{
				barcode.SetImageFormat = System.Drawing.Imaging.ImageFormat.Png;
				response.ContentType = "image/png";
				requiresBuffering = true;
			}

			if (requiresBuffering)
			{
				using (MemoryStream ms = new MemoryStream())
				{
					response.Clear();
					response.ContentType = "image/png";
					barcode.GenerateBarcode(ms);
					ms.WriteTo(response.OutputStream);
					response.End();
				}
			}
			else
				barcode.GenerateBarcode(response.OutputStream);

		}

		private static Ean13.Ean13 GetEan13FromHttpRequest(HttpRequest request)
		{

			Ean13.Ean13 barcode = new Ean13.Ean13();

			NameValueCollection values = request.QueryString;

			if (values.Get("Type") != null)
				barcode.SetType = Parse.ParseType(values.Get("Type"));

			if (values.Get("Data") != null)
				barcode.SetData = values.Get("Data");

			if (values.Get("AddCheckSum") != null)
				barcode.ApplyCheckDigit = WebUtils.ParseBool(values.Get("AddCheckSum"), Ean13.Ean13.DefaultAddCheckSum);

			if (values.Get("ResizeImage") != null)
				barcode.AutoSize = WebUtils.ParseBool(values.Get("ResizeImage"), Ean13.Ean13.DefaultResizeImage);

			if (values.Get("UOM") != null)
				barcode.SetUOM = Parse.ParseUnitOfMeasure(values.Get("UOM"), Ean13.Ean13.DefaultUOM);

			if (values.Get("BarWidth") != null)
				barcode.SetX = WebUtils.ParseFloat(values.Get("BarWidth"), Ean13.Ean13.DefaultBarWidth);

			if (values.Get("BarHeight") != null)
				barcode.SetY = WebUtils.ParseFloat(values.Get("BarHeight"), Ean13.Ean13.DefaultBarHeight);

			if (values.Get("LeftMargin") != null)
				barcode.SetLeftSpace = WebUtils.ParseFloat(values.Get("LeftMargin"), Ean13.Ean13.DefaultLeftMargin);

			if (values.Get("RightMargin") != null)
				barcode.SetRightSpace = WebUtils.ParseFloat(values.Get("RightMargin"), Ean13.Ean13.DefaultRightMargin);

			if (values.Get("TopMargin") != null)
				barcode.SetTopSpace = WebUtils.ParseFloat(values.Get("TopMargin"), Ean13.Ean13.DefaultTopMargin);

			if (values.Get("BottomMargin") != null)
				barcode.SetBottomSpace = WebUtils.ParseFloat(values.Get("BottomMargin"), Ean13.Ean13.DefaultBottomMargin);

			if (values.Get("Resolution") != null)
				barcode.SetDPI = WebUtils.ParseInt(values.Get("Resolution"), Ean13.Ean13.DefaultResolution);

			if (values.Get("Rotate") != null)
				barcode.SetRotation = Parse.ParseRotate(values.Get("Rotate"), Ean13.Ean13.DefaultRotate);

			if (values.Get("ImageWidth") != null)
				barcode.SetWidth = WebUtils.ParseFloat(values.Get("ImageWidth"), Ean13.Ean13.DefaultImageWidth);

			if (values.Get("ImageHeight") != null)
				barcode.SetHeight = WebUtils.ParseFloat(values.Get("ImageHeight"), Ean13.Ean13.DefaultImageHeight);

			if (values.Get("BackgroundColor") != null)
				barcode.SetBackgroundColor = WebUtils.ParseColor(values.Get("BackgroundColor"), Ean13.Ean13.DefaultBackgroundColor);

			if (values.Get("BarColor") != null)
				barcode.SetColor = WebUtils.ParseColor(values.Get("BarColor"), Ean13.Ean13.DefaultBarColor);

			if (values.Get("ShowText") != null)
				barcode.SetTextVisible = WebUtils.ParseBool(values.Get("ShowText"), Ean13.Ean13.DefaultShowText);

			if (values.Get("TextFont") != null)
				barcode.SetFont = WebUtils.ParseFont(values.Get("TextFont"), Ean13.Ean13.DefaultTextFont);

			if (values.Get("TextFontColor") != null)
				barcode.SetFontColor = WebUtils.ParseColor(values.Get("TextFontColor"), Ean13.Ean13.DefaultTextFontColor);

			if (values.Get("ImageFormat") != null)
				barcode.SetImageFormat = WebUtils.ParseImageFormat(values.Get("ImageFormat"), Ean13.Ean13.DefaultImageFormat);

			if (values.Get("SData") != null)
				barcode.XD = values.Get("SData");

			if (values.Get("SSeparation") != null)
				barcode.XZ = WebUtils.ParseFloat(values.Get("SSeparation"), Ean13.Ean13.DefaultSSeparation);

			if (values.Get("UPCENumber") != null)
				barcode.ZX = WebUtils.ParseInt(values.Get("UPCENumber"), Ean13.Ean13.DefaultUPCENumber);

			if (values.Get("InterGap") != null)
				barcode.IG = WebUtils.ParseFloat(values.Get("InterGap"), Ean13.Ean13.DefaultInterGap);

			if (values.Get("N") != null)
				barcode.SetWidetoNarrowXRatio = WebUtils.ParseFloat(values.Get("N"), Ean13.Ean13.DefaultN);

			if (values.Get("ShowStartStopChar") != null)
				barcode.SetStartStopCharsVisible = WebUtils.ParseBool(values.Get("ShowStartStopChar"), Ean13.Ean13.DefaultShowStartStopChar);

			if (values.Get("BearerBars") != null)
				barcode.ZIF = Parse.ParseSib(values.Get("BearerBars"), Ean13.Ean13.DefaultBearerBars);

			if (values.Get("BearerBarWidth") != null)
				barcode.XMY = WebUtils.ParseFloat(values.Get("BearerBarWidth"), Ean13.Ean13.DefaultBearerBarWidth);

			if (values.Get("ProcessTilde") != null)
				barcode.ApplyTilde = WebUtils.ParseBool(values.Get("ProcessTilde"), Ean13.Ean13.DefaultProcessTilde);

			if (values.Get("CodabarStartChar") != null)
				barcode.CBSC = Parse.ParseCsc(values.Get("CodabarStartChar"), Ean13.Ean13.DefaultCodabarStartChar);

			if (values.Get("CodabarStopChar") != null)
				barcode.CBEC = Parse.ParseCsc(values.Get("CodabarStopChar"), Ean13.Ean13.DefaultCodabarStopChar);

			if (values.Get("BarHeightRatio") != null)
				barcode.SetYRatio = WebUtils.ParseFloat(values.Get("BarHeightRatio"), Ean13.Ean13.DefaultBarHeightRatio);

			return barcode;
		}

		/// <summary>
		/// Prepares the url query string needed to generate a barcode matching the properties as the supplied <see cref="Ean13.Ean13"/> object.
		/// </summary>
		/// <param name="barcode">The barcode to base the query string on.</param>
		public static NameValueCollection PrepareHttpString1D(Ean13.Ean13 barcode)
		{
			NameValueCollection urlNVC = new NameValueCollection();

			urlNVC.Add("Type", ((int) barcode.SetType) + "");
			urlNVC.Add("Data", barcode.SetData);
			urlNVC.Add("AddCheckSum", barcode.ApplyCheckDigit + "");
			urlNVC.Add("ResizeImage", barcode.AutoSize + "");
			urlNVC.Add("UOM", ((int) barcode.SetUOM) + "");
			urlNVC.Add("BarWidth", barcode.SetX + "");
			urlNVC.Add("BarHeight", barcode.SetY + "");
			urlNVC.Add("LeftMargin", barcode.SetLeftSpace + "");
			urlNVC.Add("RightMargin", barcode.SetRightSpace + "");
			urlNVC.Add("TopMargin", barcode.SetTopSpace + "");
			urlNVC.Add("BottomMargin", barcode.SetBottomSpace + "");
			urlNVC.Add("Resolution", barcode.SetDPI + "");
			urlNVC.Add("Rotate", ((int) barcode.SetRotation) + "");
			urlNVC.Add("ImageWidth", barcode.SetWidth + "");
			urlNVC.Add("ImageHeight", barcode.SetHeight + "");
			urlNVC.Add("BackgroundColor", barcode.SetBackgroundColor.ToString());
			urlNVC.Add("BarColor", barcode.SetColor.ToString());
			urlNVC.Add("ShowText", barcode.SetTextVisible + "");
			urlNVC.Add("TextFont", WebUtils.ConvertFont(barcode.SetFont));
			urlNVC.Add("TextFontColor", barcode.SetFontColor.ToString());
			urlNVC.Add("ImageFormat", WebUtils.ConvertImageFormat(barcode.SetImageFormat));
			urlNVC.Add("SData", barcode.XD);
			urlNVC.Add("SSeparation", barcode.XZ + "");
			urlNVC.Add("UPCENumber", barcode.ZX + "");
			urlNVC.Add("InterGap", barcode.IG + "");
			urlNVC.Add("N", barcode.SetWidetoNarrowXRatio + "");
			urlNVC.Add("ShowStartStopChar", barcode.SetStartStopCharsVisible + "");
			urlNVC.Add("BearerBars", ((int) barcode.ZIF) + "");
			urlNVC.Add("BearerBarWidth", barcode.XMY + "");
			urlNVC.Add("ProcessTilde", barcode.ApplyTilde + "");
			urlNVC.Add("CodabarStartChar", barcode.CBSC.ToString());
			urlNVC.Add("CodabarStopChar", barcode.CBEC.ToString());
			urlNVC.Add("BarHeightRatio", barcode.SetYRatio + "");

			return urlNVC;
		}

	}
}
