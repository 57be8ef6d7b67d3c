using System;

namespace GALDALIA.NetCore21BarcodeReaderTrial.All.Demo
{
    class Program
    {
        static void Main(string[] args)
        {
            Program.ReadOneBarcodeTypefromImage();
        }
        public static void ReadOneBarcodeTypefromImage()
        {
            string[] BarcodeResult = NetCoreBarcodeScanner.Recognize
             ("Qrcode.jpg",
             NetCoreBarcodeReader.PDF417);

            foreach (String result in BarcodeResult)
            {
                System.Console.WriteLine(result);
            }

            System.Console.ReadKey();

        }

    }
}
