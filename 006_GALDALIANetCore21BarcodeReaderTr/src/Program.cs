/*
 * Main calls one routine that passes a relative file name and a type constant to K00.read, then
 * prints each returned string on its own line.
 */
using System;
using GALDALIA.NetBarcodeReaderTrial.Native;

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
            string[] BarcodeResult = K00.read
             ("Qrcode.jpg",
             K00.PDF417);

            foreach (String result in BarcodeResult)
            {
                System.Console.WriteLine(result);
            }

            // Blocks until a key is pressed, so the printed lines stay on screen before the
            // program exits.
            System.Console.ReadKey();

        }

    }
}
