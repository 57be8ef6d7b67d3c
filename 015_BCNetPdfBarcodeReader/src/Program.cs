using System;

namespace BCNetPdfBarcodeReader {
    class Program {
        /// <summary>
        /// Only the multi-page scan runs; the single-page method is never called from here.
        /// </summary>
        static void Main(string[] args) {
            //Read qrcodes from multiple pdf pages
            ReadQrcodeFromMultiplePdfPages();
        }

        /// <summary>
        /// Read qrcodes from one pdf page
        /// </summary>
        public static void ReadQrcodeFromOnePdfPage() {
            //Initialize the Pdf document by filename
            BC.NetPdfBarcodeReaderTrial.Pdf.PdfDoc DOC = new BC.NetPdfBarcodeReaderTrial.Pdf.PdfDoc("test1.pdf");
            //Set the DPI of the image converted from the Pdf document
            DOC.SetDPI = 72;
            //Convert Pdf to the image with the DPI
            System.Drawing.Image img = DOC.ConvertToImage(0, 2500, 1000);
            // The renderer's Image is copied into a Bitmap because Recognize takes a Bitmap.
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(img);

            //Recognizes any barcodes in the bitmap image and returns them in an array
            string[] strs = GALDALIA.NetBarcodeReaderTrial.Native.K00.read(bitmap, 9);
            //Display the recognized barcodes
            foreach (string str in strs) {
                Console.WriteLine(str);
            }
            bitmap.Dispose();
            img.Dispose();
            // Blocks until a key press so the printed codes stay visible before the console
            // closes.
            Console.ReadKey();
        }

        /// <summary>
        /// Read qrcodes from multiple pdf pages
        /// </summary>
        public static void ReadQrcodeFromMultiplePdfPages() {
            //Initialize the Pdf document by filename
            BC.NetPdfBarcodeReaderTrial.Pdf.PdfDoc DOC = new BC.NetPdfBarcodeReaderTrial.Pdf.PdfDoc("test3.pdf");
            //Set the DPI of the image converted from the Pdf document
            DOC.SetDPI = 72;
            //Convert each page to image and decode the qrcode from the image
            for (int i = 0; i < DOC.FilePageCount; i++) {
                //Convert the pdf page to an image of a specific size
                System.Drawing.Image img = DOC.ConvertToImage(i, 1000, 1200);
                //Initialize a new instance of the Bitmap class from an existing image
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(img);

                //Recognizes any barcodes in the bitmap image and returns them in an array
                string[] strs = GALDALIA.NetBarcodeReaderTrial.Native.K00.read(bitmap, 9);
                //Display the recognized barcodes
                foreach (string str in strs) {
                    // Codes from all pages print as one list with no page marker, so which page a
                    // line came from cannot be told from the output.
                    Console.WriteLine(str);
                }
                bitmap.Dispose();
                img.Dispose();
            }
            // The wait comes once after the loop, so every page is scanned before the program
            // pauses.
            Console.ReadKey();
        }
    }
}
