/*
 * Serves Code39 barcode images over HTTP and converts barcode settings to and from query strings.
 * GenerateBarcode builds a Code39 object from the request's query string through ParseHttpRequest,
 * picks a content type from its image format and writes the image to the response, buffering PNG
 * output in memory first. PrepareHttpString1D goes the other way, writing every setting under the
 * same keys ParseHttpRequest reads.
 */
using System;
using System.Web;
using System.Collections.Specialized;
using System.IO;
using GALDALIA.EvbeVexGeneratorTrial.Code39;
using System.Drawing.Imaging;

namespace GALDALIA.EvbeVexGeneratorTrial
{
	public class WebCode39Response
	{
		/// <summary>
		///  <description>
		///  Querystring에 저장되어 있는 HTTP Request를 이용하여 바코드 이미지를 생성하고
		///  그 데이터를 HTTP Response에 Write하는 Method
		///  </description>
		/// </summary>
		public static void GenerateBarcode(HttpRequest request, HttpResponse response)
		{
			// Http QueryString에 저장된 정보에서 데이터를 추출하여 Barcode를 생성
			Code39.Code39 barcode = ParseHttpRequest(request);

			// 생성된 Barcode Image의 Format을 통해 해당 Content Type을 Http Response에 설정
			bool usePng = false;
			// Each recognized format maps to its own content type; only the PNG branches set
			// usePng.
			if (barcode.SetImageFormat == ImageFormat.Gif)
				response.ContentType = "image/gif";
			else if (barcode.SetImageFormat == ImageFormat.Jpeg)
				response.ContentType = "image/jpg";
			else if (barcode.SetImageFormat == ImageFormat.Tiff)
				response.ContentType = "image/tif";
			else if (barcode.SetImageFormat == ImageFormat.Png)
			{
				response.ContentType = "image/png";
				usePng = true;
			}
			else if (barcode.SetImageFormat == ImageFormat.Bmp)
				response.ContentType = "image/bmp";
			else
			{
				// Any other format is switched to PNG before generation, so the bytes written
				// match the image/png content type.
				barcode.SetImageFormat = ImageFormat.Png;
				response.ContentType = "image/png";
				usePng = true;
			}

			// 생성된 Barcode 데이터를 Http Response에 Write
			if (usePng)
			{
				// PNG output is produced into a MemoryStream first and copied to the response in
				// one write; the other formats are written straight to the output stream.
				using (MemoryStream pMemStream = new MemoryStream())
				{
					// Clear discards any output already buffered for this response before the
					// image bytes are copied in.
					response.Clear();
					response.ContentType = "image/png";

					barcode.GenerateBarcode(pMemStream);

					pMemStream.WriteTo(response.OutputStream);

					// HttpResponse.End stops the request by aborting the thread; the using block
					// still disposes the stream as that exception unwinds. The non-PNG branch
					// neither clears nor ends the response.
					response.End();
				}
			}
			else
			{
				barcode.GenerateBarcode(response.OutputStream);
			}
		}

		/// <summary>
		///  <description>
		///  Query String에 저장되어 있는 정보를 Parsing하여 Barcode에 설정하고 설정한 정보로
		///  Barcode를 생성하는 Method
		///  </description>
		/// </summary>
		private static Code39.Code39 ParseHttpRequest(HttpRequest request)
		{
			// Starts from the values of a new Code39 object; each setting below changes only when
			// its query key is present, so absent keys keep those values.
			Code39.Code39 _1DBarcode = new Code39.Code39();

			// QueryString values are already URL-decoded, and Get joins repeated keys with commas,
			// so Type=1&Type=2 yields "1,2".
			NameValueCollection pNameValues = request.QueryString;

			// For Code Type
			if (pNameValues.Get("Type") != null)
			{
				_1DBarcode.SetType = EvbeVexGeneratorTrial.Code39.Parse.ParseType(pNameValues.Get("Type"));
			}

			// For Code Data
			if (pNameValues.Get("Data") != null)
			{
				_1DBarcode.SetData = pNameValues.Get("Data");
			}

			// For Code Checksum
			if (pNameValues.Get("AddCheckSum") != null)
			{
				// Each WebUtils or Parse call also receives the matching Code39 default as its
				// second argument; the keys read without one are Type, Data and SData.
				_1DBarcode.ApplyCheckDigit = WebUtils.ParseBool(pNameValues.Get("AddCheckSum"), Code39.Code39.DefaultAddCheckSum);
			}

			// For Resize Barcode Image
			if (pNameValues.Get("ResizeImage") != null)
			{
				_1DBarcode.AutoSize = WebUtils.ParseBool(pNameValues.Get("ResizeImage"), Code39.Code39.DefaultResizeImage);
			}

			// For BarWidth, BarHeight and Margin
			if (pNameValues.Get("UOM") != null)
			{
				_1DBarcode.SetUOM = EvbeVexGeneratorTrial.Code39.Parse.ParseUnitOfMeasure(pNameValues.Get("UOM"), Code39.Code39.DefaultUOM);
			}
			if (pNameValues.Get("BarWidth") != null)
			{
				// BarWidth and BarHeight feed SetX and SetY, so the query key names differ from
				// the property names; PrepareHttpString1D uses the same pairing.
				_1DBarcode.SetX = WebUtils.ParseFloat(pNameValues.Get("BarWidth"), Code39.Code39.DefaultBarWidth);
			}
			if (pNameValues.Get("BarHeight") != null)
			{
				_1DBarcode.SetY = WebUtils.ParseFloat(pNameValues.Get("BarHeight"), Code39.Code39.DefaultBarHeight);
			}
			if (pNameValues.Get("LeftMargin") != null)
			{
				_1DBarcode.SetLeftSpace = WebUtils.ParseFloat(pNameValues.Get("LeftMargin"), Code39.Code39.DefaultLeftMargin);
			}
			if (pNameValues.Get("RightMargin") != null)
			{
				_1DBarcode.SetRightSpace = WebUtils.ParseFloat(pNameValues.Get("RightMargin"), Code39.Code39.DefaultRightMargin);
			}
			if (pNameValues.Get("TopMargin") != null)
			{
				_1DBarcode.SetTopSpace = WebUtils.ParseFloat(pNameValues.Get("TopMargin"), Code39.Code39.DefaultTopMargin);
			}
			if (pNameValues.Get("BottomMargin") != null)
			{
				_1DBarcode.SetBottomSpace = WebUtils.ParseFloat(pNameValues.Get("BottomMargin"), Code39.Code39.DefaultBottomMargin);
			}
			if (pNameValues.Get("Resolution") != null)
			{
				_1DBarcode.SetDPI = WebUtils.ParseInt(pNameValues.Get("Resolution"), Code39.Code39.DefaultResolution);
			}

			// For image class
			if (pNameValues.Get("Rotate") != null)
			{
				_1DBarcode.SetRotation = EvbeVexGeneratorTrial.Code39.Parse.ParseRotate(pNameValues.Get("Rotate"), Code39.Code39.DefaultRotate);
			}
			if (pNameValues.Get("ImageWidth") != null)
			{
				_1DBarcode.SetWidth = WebUtils.ParseFloat(pNameValues.Get("ImageWidth"), Code39.Code39.DefaultImageWidth);
			}
			if (pNameValues.Get("ImageHeight") != null)
			{
				_1DBarcode.SetHeight = WebUtils.ParseFloat(pNameValues.Get("ImageHeight"), Code39.Code39.DefaultImageHeight);
			}
			if (pNameValues.Get("BackgroundColor") != null)
			{
				_1DBarcode.SetBackgroundColor = WebUtils.ParseColor(pNameValues.Get("BackgroundColor"), Code39.Code39.DefaultBackgroundColor);
			}
			if (pNameValues.Get("BarColor") != null)
			{
				_1DBarcode.SetColor = WebUtils.ParseColor(pNameValues.Get("BarColor"), Code39.Code39.DefaultBarColor);
			}
			if (pNameValues.Get("ShowText") != null)
			{
				_1DBarcode.SetTextVisible = WebUtils.ParseBool(pNameValues.Get("ShowText"), Code39.Code39.DefaultShowText);
			}
			if (pNameValues.Get("TextFont") != null)
			{
				_1DBarcode.SetFont = WebUtils.ParseFont(pNameValues.Get("TextFont"), Code39.Code39.DefaultTextFont);
			}
			if (pNameValues.Get("TextFontColor") != null)
			{
				_1DBarcode.SetFontColor = WebUtils.ParseColor(pNameValues.Get("TextFontColor"), Code39.Code39.DefaultTextFontColor);
			}
			if (pNameValues.Get("ImageFormat") != null)
			{
				// A format parsed here decides the content type in GenerateBarcode, which runs
				// after this method returns.
				_1DBarcode.SetImageFormat = WebUtils.ParseImageFormat(pNameValues.Get("ImageFormat"), Code39.Code39.DefaultImageFormat);
			}

			// For Supplement Info
			if (pNameValues.Get("SData") != null)
			{
				// SData is copied as text into XD without parsing, unlike the other supplement
				// keys.
				_1DBarcode.XD = pNameValues.Get("SData");
			}
			if (pNameValues.Get("SSeparation") != null)
			{
				_1DBarcode.XZ = WebUtils.ParseFloat(pNameValues.Get("SSeparation"), Code39.Code39.DefaultSSeparation);
			}
			if (pNameValues.Get("UPCENumber") != null)
			{
				_1DBarcode.ZX = WebUtils.ParseInt(pNameValues.Get("UPCENumber"), Code39.Code39.DefaultUPCENumber);
			}
			if (pNameValues.Get("InterGap") != null)
			{
				_1DBarcode.IG = WebUtils.ParseFloat(pNameValues.Get("InterGap"), Code39.Code39.DefaultInterGap);
			}
			if (pNameValues.Get("N") != null)
			{
				_1DBarcode.SetWidetoNarrowXRatio = WebUtils.ParseFloat(pNameValues.Get("N"), Code39.Code39.DefaultN);
			}

			// For Option Features
			if (pNameValues.Get("ShowStartStopChar") != null)
			{
				_1DBarcode.SetStartStopCharsVisible = WebUtils.ParseBool(pNameValues.Get("ShowStartStopChar"), Code39.Code39.DefaultShowStartStopChar);
			}
			if (pNameValues.Get("BearerBars") != null)
			{
				// BearerBars is parsed by Parse.ParseSib into ZIF, which PrepareHttpString1D
				// writes back as an int.
				_1DBarcode.ZIF = EvbeVexGeneratorTrial.Code39.Parse.ParseSib(pNameValues.Get("BearerBars"), Code39.Code39.DefaultBearerBars);
			}
			if (pNameValues.Get("BearerBarWidth") != null)
			{
				_1DBarcode.XMY = WebUtils.ParseFloat(pNameValues.Get("BearerBarWidth"), Code39.Code39.DefaultBearerBarWidth);
			}
			if (pNameValues.Get("ProcessTilde") != null)
			{
				_1DBarcode.ApplyTilde = WebUtils.ParseBool(pNameValues.Get("ProcessTilde"), Code39.Code39.DefaultProcessTilde);
			}
			if (pNameValues.Get("CodabarStartChar") != null)
			{
				_1DBarcode.CBSC = EvbeVexGeneratorTrial.Code39.Parse.ParseCsc(pNameValues.Get("CodabarStartChar"), Code39.Code39.DefaultCodabarStartChar);
			}
			if (pNameValues.Get("CodabarStopChar") != null)
			{
				_1DBarcode.CBEC = EvbeVexGeneratorTrial.Code39.Parse.ParseCsc(pNameValues.Get("CodabarStopChar"), Code39.Code39.DefaultCodabarStopChar);
			}
			if (pNameValues.Get("BarHeightRatio") != null)
			{
				_1DBarcode.SetYRatio = WebUtils.ParseFloat(pNameValues.Get("BarHeightRatio"), Code39.Code39.DefaultBarHeightRatio);
			}

			return _1DBarcode;
		}

		/// <summary>
		///  <description>
		///  Barcode Object에 설정된 정보를 Query String 형태로 저장하고 있는 NameValueCollection을 생성해서
		///  반환하는 Method
		///  </description>
		/// </summary>
		public static NameValueCollection PrepareHttpString1D(Code39.Code39 barcode)
		{
			// Every property is added on each call, including ones still at their defaults, so the
			// collection always holds the same 33 keys.
			NameValueCollection result = new NameValueCollection();

			// Enum settings (Type, UOM, Rotate, BearerBars) are written as their numeric values;
			// for example, an enum member with value 2 becomes "2".
			result.Add("Type", (int)(barcode.SetType) + "");
			result.Add("Data", barcode.SetData);
			// Adding an empty string calls ToString, so booleans become "True" or "False" and
			// floats use the current culture's format, which may write a comma as the decimal
			// separator.
			result.Add("AddCheckSum", barcode.ApplyCheckDigit + "");
			result.Add("ResizeImage", barcode.AutoSize + "");
			result.Add("UOM", (int)(barcode.SetUOM) + "");
			result.Add("BarWidth", barcode.SetX + "");
			result.Add("BarHeight", barcode.SetY + "");
			result.Add("LeftMargin", barcode.SetLeftSpace + "");
			result.Add("RightMargin", barcode.SetRightSpace + "");
			result.Add("TopMargin", barcode.SetTopSpace + "");
			result.Add("BottomMargin", barcode.SetBottomSpace + "");
			result.Add("Resolution", barcode.SetDPI + "");
			result.Add("Rotate", (int)(barcode.SetRotation) + "");
			result.Add("ImageWidth", barcode.SetWidth + "");
			result.Add("ImageHeight", barcode.SetHeight + "");
			// Colors are written with ToString, and so are CodabarStartChar and CodabarStopChar
			// further down.
			result.Add("BackgroundColor", barcode.SetBackgroundColor.ToString());
			result.Add("BarColor", barcode.SetColor.ToString());
			result.Add("ShowText", barcode.SetTextVisible + "");
			// Font and image format go through WebUtils.ConvertFont and ConvertImageFormat,
			// written under the same keys that ParseFont and ParseImageFormat read.
			result.Add("TextFont", WebUtils.ConvertFont(barcode.SetFont));
			result.Add("TextFontColor", barcode.SetFontColor.ToString());
			result.Add("ImageFormat", WebUtils.ConvertImageFormat(barcode.SetImageFormat));
			// Data and SData are added as stored; NameValueCollection keeps a null value under its
			// key.
			result.Add("SData", barcode.XD);
			result.Add("SSeparation", barcode.XZ + "");
			result.Add("UPCENumber", barcode.ZX + "");
			result.Add("InterGap", barcode.IG + "");
			result.Add("N", barcode.SetWidetoNarrowXRatio + "");
			result.Add("ShowStartStopChar", barcode.SetStartStopCharsVisible + "");
			result.Add("BearerBars", (int)(barcode.ZIF) + "");
			result.Add("BearerBarWidth", barcode.XMY + "");
			result.Add("ProcessTilde", barcode.ApplyTilde + "");
			result.Add("CodabarStartChar", (barcode.CBSC).ToString());
			result.Add("CodabarStopChar", (barcode.CBEC).ToString());
			result.Add("BarHeightRatio", barcode.SetYRatio + "");

			// Encoding these pairs into a URL is left to the caller; the collection itself holds
			// raw, unescaped values.
			return result;
		}
	}
}
