/*
 * Serves one-dimensional barcode images over HTTP and builds the query-string parameters that
 * describe one. GenerateBarcode reads the request's query string into an All1D through
 * FromHttpReq, sets the response content type from the chosen image format, and writes the
 * rendered image to the response. PrepareHttpString1D goes the other way, writing an All1D's
 * settings under the same parameter names that FromHttpReq reads.
 */
using System;
using System.Collections.Specialized;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Windows.Forms;

using GALDALIA.NetWinBarcodeGeneratorTrial.All;

namespace GALDALIA.EvbeVexGeneratorTrial
{
  public class Web1DBarcodeResponse
  {
    /// <summary>
    /// The content type follows the parsed image format, and any format other than GIF, JPEG, TIFF,
    /// PNG or BMP is replaced by PNG. PNG is rendered into memory and then copied out, while the
    /// other formats render straight into the response stream.
    /// </summary>
    public static void GenerateBarcode(HttpRequest request, HttpResponse response)
    {
      All1D barcode = FromHttpReq(request);

      #region " Codes from here is because every time PNG is called, it's arguments on the query string messed-up somehow and the picure is screwed. "
      if (barcode.SetImageFormat == ImageFormat.Gif)
        response.ContentType = "image/gif";
      else if (barcode.SetImageFormat == ImageFormat.Jpeg)
        response.ContentType = "image/jpg";
      else if (barcode.SetImageFormat == ImageFormat.Tiff)
        response.ContentType = "image/tif";
      else if (barcode.SetImageFormat == ImageFormat.Png) 
        response.ContentType = "image/png";
      else if (barcode.SetImageFormat == ImageFormat.Bmp)
        response.ContentType = "image/bmp";
      else
      {
        // Forcing PNG here also sends the request down the buffered PNG path below, so the header
        // and the bytes match.
        barcode.SetImageFormat = ImageFormat.Png;
        response.ContentType = "image/png";
      }

      bool isPng = (barcode.SetImageFormat == ImageFormat.Png);
      if (isPng) 
      { 
        using (MemoryStream mem = new MemoryStream())
        {    
          // Clear discards anything already buffered, so the response carries only the image.
          // ContentType is set again afterwards so the PNG type holds whatever Clear has reset.
          response.Clear();
          response.ContentType = "image/png";
          barcode.GenerateBarcode(mem);
          mem.WriteTo(response.OutputStream);

          // End sends the buffered output and stops the request here, so nothing written later can
          // be added after the image bytes.
          response.End();
        } 
      } 
      else { 
        // On this path there is no Clear or End: the image is written after whatever the response
        // already holds.
        barcode.GenerateBarcode(response.OutputStream);
      }
      #endregion

    }

    /// <summary>
    /// Starts from a freshly constructed All1D and sets a property only when its query parameter is
    /// present, so absent parameters keep the constructor's values. Each parser except those for
    /// Type and Data receives the matching All1D default as its second argument. For example,
    /// "?Data=123&amp;BarWidth=2" changes only SetData and SetX.
    /// </summary>
    private static All1D FromHttpReq(HttpRequest httpReq)
    {
      All1D barcode = new All1D();

      NameValueCollection qd = httpReq.QueryString;

      // Parameter names do not always match the property names. UOM maps to SetUOM, BarWidth to
      // SetX, BarHeight to SetY, SData to XD, SSeparation to XZ, InterGap to IG and N to
      // SetWidetoNarrowXRatio.
      if (qd.Get("Type") != null)
        barcode.SetType = Parse.ParseType(qd.Get("Type"));
      if (qd.Get("Data") != null)
        barcode.SetData = qd.Get("Data");
      if (qd.Get("AddCheckSum") != null)
        barcode.ApplyCheckDigit = WebUtils.ParseBool(qd.Get("AddCheckSum"), All1D.DefaultAddCheckSum);
      if (qd.Get("ResizeImage") != null)
        barcode.AutoSize = WebUtils.ParseBool(qd.Get("ResizeImage"), All1D.DefaultResizeImage);
      if (qd.Get("UOM") != null)
        barcode.SetUOM = Parse.ParseUnitOfMeasure(qd.Get("UOM"), All1D.DefaultUOM);
      if (qd.Get("BarWidth") != null)
        barcode.SetX = WebUtils.ParseFloat(qd.Get("BarWidth"), All1D.DefaultBarWidth);
      if (qd.Get("BarHeight") != null)
        barcode.SetY = WebUtils.ParseFloat(qd.Get("BarHeight"), All1D.DefaultBarHeight);
      if (qd.Get("LeftMargin") != null)
        barcode.SetLeftSpace = WebUtils.ParseFloat(qd.Get("LeftMargin"), All1D.DefaultLeftMargin);
      if (qd.Get("RightMargin") != null)
        barcode.SetRightSpace = WebUtils.ParseFloat(qd.Get("RightMargin"), All1D.DefaultRightMargin);
      if (qd.Get("TopMargin") != null)
        barcode.SetTopSpace = WebUtils.ParseFloat(qd.Get("TopMargin"), All1D.DefaultTopMargin);
      if (qd.Get("BottomMargin") != null)
        barcode.SetBottomSpace = WebUtils.ParseFloat(qd.Get("BottomMargin"), All1D.DefaultBottomMargin);
      if (qd.Get("Resolution") != null)
        barcode.SetDPI = WebUtils.ParseInt(qd.Get("Resolution"), All1D.DefaultResolution);
      if (qd.Get("Rotate") != null)
        barcode.SetRotation = Parse.ParseRotate(qd.Get("Rotate"), All1D.DefaultRotate);
      if (qd.Get("ImageWidth") != null)
        barcode.SetWidth = WebUtils.ParseFloat(qd.Get("ImageWidth"), All1D.DefaultImageWidth);
      if (qd.Get("ImageHeight") != null)
        barcode.SetHeight = WebUtils.ParseFloat(qd.Get("ImageHeight"), All1D.DefaultImageHeight);
      if (qd.Get("BackgroundColor") != null)
        barcode.SetBackgroundColor  = WebUtils.ParseColor(qd.Get("BackgroundColor"), All1D.DefaultBackgroundColor);
      if (qd.Get("BarColor") != null)
        barcode.SetColor = WebUtils.ParseColor(qd.Get("BarColor"), All1D.DefaultBarColor);
      if (qd.Get("ShowText") != null)
        barcode.SetTextVisible = WebUtils.ParseBool(qd.Get("ShowText"), All1D.DefaultShowText);
      if (qd.Get("TextFont") != null)
        barcode.SetFont  = WebUtils.ParseFont(qd.Get("TextFont"), All1D.DefaultTextFont);
      if (qd.Get("TextFontColor") != null)
        barcode.SetFontColor  = WebUtils.ParseColor(qd.Get("TextFontColor"), All1D.DefaultTextFontColor);
      if (qd.Get("ImageFormat") != null)
        barcode.SetImageFormat = WebUtils.ParseImageFormat(qd.Get("ImageFormat"), All1D.DefaultImageFormat);
      if (qd.Get("SData") != null)
        barcode.XD = qd.Get("SData");
      if (qd.Get("SSeparation") != null)
        barcode.XZ = WebUtils.ParseFloat(qd.Get("SSeparation"), All1D.DefaultSSeparation);
      if (qd.Get("UPCENumber") != null)
        barcode.SetUpceNumberSystem = WebUtils.ParseInt(qd.Get("UPCENumber"), All1D.DefaultUPCENumber);
      if (qd.Get("InterGap") != null)
        barcode.IG = WebUtils.ParseFloat(qd.Get("InterGap"), All1D.DefaultInterGap);
      if (qd.Get("N") != null)
        barcode.SetWidetoNarrowXRatio = WebUtils.ParseFloat(qd.Get("N"), All1D.DefaultN);
      if (qd.Get("ShowStartStopChar") != null)
        barcode.SetStartStopCharsVisible = WebUtils.ParseBool(qd.Get("ShowStartStopChar"), All1D.DefaultShowStartStopChar);
      if (qd.Get("BearerBars") != null)
        barcode.SetItf14BearerBar = Parse.ParseSetItf14BearerBar(qd.Get("BearerBars"), All1D.DefaultBearerBars);
      if (qd.Get("BearerBarWidth") != null)
        barcode.SetItf14BearerBarX = WebUtils.ParseFloat(qd.Get("BearerBarWidth"), All1D.DefaultBearerBarWidth);

      if (qd.Get("ProcessTilde") != null)
        barcode.ApplyTilde = WebUtils.ParseBool(qd.Get("ProcessTilde"), All1D.DefaultProcessTilde);

      // Start and stop characters share one parser but use separate defaults.
      if (qd.Get("CodabarStartChar") != null)
        barcode.SetCodabarStartChar = Parse.ParseCodabarSpecialChars(qd.Get("CodabarStartChar"), All1D.
          DefaultCodabarStartChar);
      if (qd.Get("CodabarStopChar") != null)
        barcode.SetCodabarStopChar = Parse.ParseCodabarSpecialChars(qd.Get("CodabarStopChar"), All1D.
          DefaultCodabarStopChar);
      if (qd.Get("BarHeightRatio") != null)
        barcode.SetYRatio = WebUtils.ParseFloat(qd.Get("BarHeightRatio"), All1D.DefaultBarHeightRatio);

      return barcode;
    }

    /// <summary>
    /// Writes every setting unconditionally, one entry per parameter name that FromHttpReq reads.
    /// Enum-typed settings are written as their integer values, booleans and numbers through string
    /// concatenation, colours through ToString, and the font and image format through the WebUtils
    /// converters. The values are plain strings, and nothing here URL-encodes them.
    /// </summary>
    public static NameValueCollection PrepareHttpString1D(All1D barcode)
    {
      NameValueCollection nc = new NameValueCollection();

      // Casting to int writes the enum's numeric value rather than its name.
      nc.Add("Type", ((int) barcode.SetType) + "");
      nc.Add("Data", barcode.SetData);
      nc.Add("AddCheckSum", barcode.ApplyCheckDigit + "");
      nc.Add("ResizeImage", barcode.AutoSize + "");
      nc.Add("UOM", ((int) barcode.SetUOM) + "");
      // Concatenating a float with "" uses the current culture, so 1.5 can come out as "1,5" in
      // cultures that use a decimal comma.
      nc.Add("BarWidth", barcode.SetX + "");
      nc.Add("BarHeight", barcode.SetY + "");
      nc.Add("LeftMargin", barcode.SetLeftSpace + "");
      nc.Add("RightMargin", barcode.SetRightSpace + "");
      nc.Add("TopMargin", barcode.SetTopSpace + "");
      nc.Add("BottomMargin", barcode.SetBottomSpace + "");
      nc.Add("Resolution", barcode.SetDPI + "");
      nc.Add("Rotate", ((int) barcode.SetRotation) + "");
      nc.Add("ImageWidth", barcode.SetWidth + "");
      nc.Add("ImageHeight", barcode.SetHeight + "");
      nc.Add("BackgroundColor", barcode.SetBackgroundColor.ToString()); 
      nc.Add("BarColor", barcode.SetColor.ToString());
      nc.Add("ShowText", barcode.SetTextVisible + "");
      // The font and image format go through WebUtils converters rather than ToString.
      nc.Add("TextFont", WebUtils.ConvertFont(barcode.SetFont));
      nc.Add("TextFontColor", barcode.SetFontColor.ToString());
      nc.Add("ImageFormat", WebUtils.ConvertImageFormat(barcode.SetImageFormat));
      nc.Add("SData", barcode.XD);
      nc.Add("SSeparation", barcode.XZ + "");
      nc.Add("UPCENumber", barcode.SetUpceNumberSystem + "");
      nc.Add("InterGap", barcode.IG + "");
      nc.Add("N", barcode.SetWidetoNarrowXRatio + "");
      nc.Add("ShowStartStopChar", barcode.SetStartStopCharsVisible + "");
      // The bearer-bar setting is cast to int, like the other enum-typed settings above.
      nc.Add("BearerBars", ((int) barcode.SetItf14BearerBar) + "" );
      nc.Add("BearerBarWidth", barcode.SetItf14BearerBarX + "");
      nc.Add("ProcessTilde", barcode.ApplyTilde + "");
      // The Codabar start and stop characters are written with ToString.
      nc.Add("CodabarStartChar", barcode.SetCodabarStartChar.ToString());
      nc.Add("CodabarStopChar", barcode.SetCodabarStopChar.ToString());
      nc.Add("BarHeightRatio", barcode.SetYRatio + "");

      return nc;
    }

  }
}
