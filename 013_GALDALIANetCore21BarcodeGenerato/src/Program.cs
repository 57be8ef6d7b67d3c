/*
 * Renders barcode images to PNG files through a barcode library. Main runs only the Code 39
 * routine. Each routine builds a generator object, sets its symbology, data, size and appearance
 * properties, and then calls GenerateBarcode with a target file path. Both routines use the same
 * path.
 */
using System;
using GALDALIA.NetCore21BarcodeGeneratorTrial.All;
using System.Drawing;

namespace GALDALIA.NetCore21BarcodeGeneratorTrial.All.Demo
{
    class Program
    {
        static void Main(string[] args)
        {
           GenerateCode39();
            
        }

        /// <summary> 
        /// Code 39 Generator  
        /// </summary>  
        public static void GenerateCode39()
        {
            GALDALIA.NetWinBarcodeGeneratorTrial.All.All1D All1D = new GALDALIA.NetWinBarcodeGeneratorTrial.All.All1D();
            // Sets Code 39 as the linear symbology, turns off the check digit and start/stop
            // character text, and turns AutoSize off alongside explicit width, height and margins.
            All1D.SetType = GALDALIA.NetWinBarcodeGeneratorTrial.All.LinearType.Code39;
            All1D.SetData = "WWW.SAMPLE-LABELS.EXAMPLE";
            All1D.SetUOM = GALDALIA.NetWinBarcodeGeneratorTrial.All.UnitofMeasurement.Pixel;
            All1D.SetStartStopCharsVisible = false;
            All1D.ApplyCheckDigit = false;
            All1D.SetDPI = 10;
            All1D.SetWidetoNarrowXRatio = 2.0f;
            All1D.AutoSize = false;
            All1D.SetColor = Color.Black;
            All1D.SetFontColor = Color.Red;
            All1D.SetFont = new Font("Arial", 20.0f, FontStyle.Bold);
            All1D.SetTextVisible = true;
            All1D.SetX = 1.0f;
            All1D.SetY = 60.0f;
            All1D.SetLeftSpace = 5f;
            All1D.SetRightSpace = 5f;
            All1D.SetTopSpace = 5f;
            All1D.SetBottomSpace = 5f;
            All1D.SetWidth = 30f;
            All1D.SetHeight = 10f;
            All1D.SetImageFormat = System.Drawing.Imaging.ImageFormat.Png;
            string filePath = "F://test1.png";
            // Runs once every property above has been set.
            All1D.GenerateBarcode(filePath);
        }

        public static void GeneratePdf417()
        {
            // Builds a PDF417 generator with text encoding mode and a 20-row by 20-column grid.
            GALDALIA.NetWinBarcodeGeneratorTrial.Pdf417.Pdf417 PDF417 = new GALDALIA.NetWinBarcodeGeneratorTrial.Pdf417.Pdf417();
            PDF417.SetData = "WWW.SAMPLE-LABELS.EXAMPLE";
            PDF417.SetEncodingMode = GALDALIA.NetWinBarcodeGeneratorTrial.Pdf417.Pdf417EncodingMode.Text;
            PDF417.SetRows = 20;
            PDF417.SetColumns = 20;
            PDF417.SetX = 5.0f;
            PDF417.SetImageFormat = System.Drawing.Imaging.ImageFormat.Png;
            // This is the same path the Code 39 routine uses.
            string filePath = "F://test1.png";
            PDF417.GenerateBarcode(filePath);
        }
    }
}
