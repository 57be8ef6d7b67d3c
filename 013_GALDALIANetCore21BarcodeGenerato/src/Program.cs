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
            GALDALIA.NetCore21BarcodeGeneratorTrial.All.All1D All1D = new GALDALIA.NetCore21BarcodeGeneratorTrial.All.All1D();
            All1D.Type = GALDALIA.NetCore21BarcodeGeneratorTrial.All.LinearType.Code39;
            All1D.Data = "WWW.SAMPLE-LABELS.EXAMPLE";
            All1D.UOM = GALDALIA.NetCore21BarcodeGeneratorTrial.All.UnitofMeasurement.Pixel;
            All1D.StartStopCharsVisible = false;
            All1D.ApplyCheckDigit = false;
            All1D.DPI = 10;
            All1D.WidetoNarrowXRatio = 2.0f;
            All1D.AutoSize = false;
            All1D.Color = Color.Black;
            All1D.TextColor = Color.Red;
            All1D.Font = new Font("Arial", 20.0f, FontStyle.Bold);
            All1D.TextVisible = true;
            All1D.X = 1.0f;
            All1D.Y = 60.0f;
            All1D.LeftSpace = 5f;
            All1D.RightSpace = 5f;
            All1D.TopSpace = 5f;
            All1D.BottomSpace = 5f;
            All1D.Width = 30f;
            All1D.Height = 10f;
            string filePath = "F://test1.png";
            All1D.GenerateBarcode(filePath);
        }

        public static void GeneratePdf417()
        {
            GALDALIA.NetCore21BarcodeGeneratorTrial.All.Pdf417 PDF417 = new GALDALIA.NetCore21BarcodeGeneratorTrial.All.Pdf417();
            PDF417.Data = "WWW.SAMPLE-LABELS.EXAMPLE";
            PDF417.EncodingMode = GALDALIA.NetCore21BarcodeGeneratorTrial.All.Pdf417EncodingMode.Text;
            PDF417.Rows = 20;
            PDF417.Columns = 20;
            PDF417.X = 5.0f;
            string filePath = "F://test1.png";
            PDF417.GenerateBarcode(filePath);
        }
    }
}
