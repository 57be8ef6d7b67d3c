/*
 * Reads barcodes from an image file or a Bitmap and returns either the decoded strings or K02
 * detail records. File overloads open non-TIFF files with Image.FromFile and TIFF files page by
 * page, through Bitmap frames or, if the Bitmap constructor fails, through B00-decoded pages. Each
 * page goes through the Bitmap overload, and page results are appended in page order. The Bitmap
 * path runs ReadDetails, which scans the whole image or each valid K03 area with an A011 scanner
 * set up from the barcodeType bit flags and tries up to four angles. Each result becomes a K02,
 * and while isTrial is set the first one is marked.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Drawing.Imaging;


using GALDALIA.NetBarcodeReaderTrial.Supports;


namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    public class K00
    {
        /// <summary>
        /// All is a settable static field that starts at 0, separate from the ALL field below;
        /// ScanArea masks barcodeType with its current value.
        /// </summary>
        public static int All;
        private int option;
        
        private K00()
        {
            option = 0;
        }

        /// <summary>
        /// A fresh K00 is made for each call, so nothing carries over from one scan to the next.
        /// </summary>
        private static Supports.C01[] ScanImage(Bitmap image, int barcodeType, K03 setting)
        {
            return new K00().ScanAreas(image, barcodeType, setting);
        }

        private Supports.C01[] ScanAreas(Bitmap image, int barcodeType, K03 setting)
        {
            Supports.C01[] found = null;
            // With no areas the whole image is scanned once, and the result is null if nothing was
            // found.
            if (setting.isEmptyAreaList())
            {
                found = ScanArea(image, barcodeType, setting, null);
            }
            else
            {
                List<Supports.C01> list = new List<Supports.C01>();
                List<K01> areas = setting.getAreas();
                for (int i = 0; i < areas.Count; i++)
                {
                    K01 area = areas[i];
                    // Invalid areas are skipped without scanning.
                    if (area.IsValid())
                    {
                        Supports.C01[] areaFound = ScanArea(image, barcodeType, setting, area);
                        if (areaFound != null && areaFound.Length > 0)
                        {
                            for (int j = 0; j < areaFound.Length; j++)
                            {
                                list.Add(areaFound[j]);
                            }
                        }
                    }
                    // When one barcode per page is set, the loop stops after the first area that
                    // produces any result, so later areas are never scanned.
                    if (list.Count > 0 && setting.IsMaxOneBarcodePerPage())
                    {
                        break;
                    }
                }
                // With areas present the returned array is never null, only possibly empty, unlike
                // the whole-image path.
                found = new Supports.C01[list.Count];
                for (int k = 0; k < list.Count; k++)
                {
                    found[k] = list[k];
                }
            }
            return found;
        }

        /// <summary>
        /// Scans one rectangle: area corners are percentages of the image size, and with no valid
        /// area the whole image is used. Example: TopLeft.X 25 on an 800-pixel-wide image gives
        /// left = (int)(25 * 800 / 100) = 200.
        /// </summary>
        private Supports.C01[] ScanArea(Bitmap image, int barcodeType, K03 setting, K01 area)
        {
            int left = 0;
            int right = image.Width;
            int top = 0;
            int bottom = image.Height;
            if (area != null && area.IsValid())
            {
                PointF topLeftPoint = area.getTopLeftPoint();
                left = (int)(topLeftPoint.X * (float)image.Width / 100f);
                PointF bottomRightPoint = area.getBottomRightPoint();
                right = (int)(bottomRightPoint.X * (float)image.Width / 100f);
                PointF topLeftPoint2 = area.getTopLeftPoint();
                top = (int)(topLeftPoint2.Y * (float)image.Height / 100f);
                bottom = (int)(area.getBottomRightPoint().Y * (float)image.Height / 100f);
            }
            A011 scanner = new A011(image, left, right, top, bottom);
            scanner.IsFineScan = setting.IsFineScan;
            G01 options = new G01();
            // Each flag bit present in barcodeType turns on one option. barcodeType 33 (CODE128 |
            // CODE39) sets only aeg and aeh.
            if ((barcodeType & CODE128) > 0)
            {
                options.aeg = true;
            }
            if ((barcodeType & CODE39) > 0)
            {
                options.aeh = true;
            }
            if ((barcodeType & CODE39EX) > 0)
            {
                options.aei = true;
            }
            if ((barcodeType & UPCA) > 0)
            {
                options.aej = true;
            }
            if ((barcodeType & UPCE) > 0)
            {
                options.aek = true;
            }
            if ((barcodeType & EAN8) > 0)
            {
                options.aem = true;
            }
            if ((barcodeType & EAN13) > 0)
            {
                options.ael = true;
            }
            if ((barcodeType & INTERLEAVED25) > 0)
            {
                options.aen = true;
            }
            if ((barcodeType & All) > 0)
            {
                options.aeo = true;
            }
            if ((barcodeType & PDF417) > 0)
            {
                options.aep = true;
            }
            if ((barcodeType & CODE93) > 0)
            {
                options.a = true;
            }
            if ((barcodeType & PATCH) > 0)
            {
                options.A = true;
            }
            if ((barcodeType & POSTNET) > 0)
            {
                options.b = true;
            }
            if ((barcodeType & PLANET) > 0)
            {
                options.B = true;
            }
            if ((barcodeType & RM4SCC) > 0)
            {
                options.c = true;
            }
            if ((barcodeType & AUPOST) > 0)
            {
                options.C = true;
            }
            if ((barcodeType & ONECODE) > 0)
            {
                options.d = true;
            }
            if ((barcodeType & DATAMATRIX) > 0)
            {
                options.D = true;
            }
            if ((barcodeType & QRCODE) > 0)
            {
                options.e = true;
            }
            // These options are set the same way on every scan, whatever barcodeType holds.
            options.E = true;
            options.f = true;
            options.F = false;
            options.aeq = 90;
            options.g = setting.Code39IncFindPtp;
            if (setting.IsMaxOneBarcodePerPage())
            {
                // aet is set to 1 only in one-barcode-per-page mode.
                options.aet = 1;
            }
            // The scan runs at aeq 90 first and retries at 180, 270 and then 360, stopping at the
            // first angle that returns any result. The same options object is reused with only aeq
            // changed.
            D05[] decoded = scanner.gk(options);
            if (decoded.Length == 0)
            {
                options.aeq = 180;
                decoded = scanner.gk(options);
            }
            if (decoded.Length == 0)
            {
                options.aeq = 270;
                decoded = scanner.gk(options);
            }
            if (decoded.Length == 0)
            {
                options.aeq = 360;
                decoded = scanner.gk(options);
            }
            // found stays null when none of the four angles decoded anything; ToDetails passes
            // that null on.
            Supports.C01[] found = null;
            if (decoded.Length > 0)
            {
                found = new Supports.C01[decoded.Length];
                for (int i = 0; i < found.Length; i++)
                {
                    found[i] = new Supports.C01();
                    found[i].aoz(barcodeType);
                    found[i].apa(decoded[i].bss());
                    // When a() is true, the text given to apa joins decoded[i].bss() with
                    // decoded[i].bsq().bss(), so "123" and "45" give "12345".
                    if (!decoded[i].a())
                    {
                        found[i].apa(decoded[i].bss());
                    }
                    else
                    {
                        found[i].apa(decoded[i].bss() + decoded[i].bsq().bss());
                    }
                    found[i].aoy(decoded[i].ty(), decoded[i].tx());
                }
            }
            return found;
        }

        /// <summary>
        /// Uses a default K03 and follows the file path of the three-argument overload.
        /// </summary>
        public static string[] @read(string fileName, int barcodeType)
        {
            K03 setting = new K03();
            return K00.read(fileName, barcodeType, setting);
        }

        public static string[] read(Bitmap imageObject, int barcodeType)
        {
            // barcodeType -1 returns null, whereas finding nothing returns an empty array through
            // ToStrings.
            if (barcodeType == -1)
            {
                return null;
            }
            K03 setting = new K03();
            K02[] details = K00.ReadDetails(imageObject, barcodeType, setting);
            return K00.ToStrings(details);
        }

        /// <summary>
        /// Returns null if opening the file or any step outside the per-page handlers throws. Pages
        /// that throw while decoding add nothing, and results from the remaining pages are appended
        /// in page order.
        /// </summary>
        public static string[] read(string fileName, int barcodeType, K03 setting)
        {
            Bitmap bitmap;
            string[] results = new string[0];
            bool isTiff = false;
            try
            {
                // The extension test runs on the upper-cased name, so ".tif", ".TIFF" and mixed
                // case all take the TIFF path.
                if (fileName.ToUpper().EndsWith("TIF") || fileName.ToUpper().EndsWith("TIFF"))
                {
                    isTiff = true;
                }
                if (!isTiff)
                {
                    // An exception from Image.FromFile reaches the outer catch, so the method
                    // returns null.
                    bitmap = (Bitmap)Image.FromFile(fileName);
                    string[] pageResults = null;
                    // An exception while decoding this image is swallowed, so the method returns
                    // the empty array instead of null.
                    try
                    {
                        pageResults = K00.read(bitmap, barcodeType, setting);
                    }
                    catch (OutOfMemoryException)
                    {
                    }
                    catch (Exception)
                    {
                    }
                    if (pageResults != null && pageResults.Length > 0)
                    {
                        // The arrays are concatenated with earlier pages first: 2 results plus 3
                        // new ones give 5, with the new ones at indices 2 to 4.
                        string[] merged = new string[results.Length + pageResults.Length];
                        for (int j = 0; j < results.Length; j++)
                        {
                            merged[j] = results[j];
                        }
                        for (int j = results.Length; j < merged.Length; j++)
                        {
                            merged[j] = pageResults[j - results.Length];
                        }
                        results = merged;
                    }
                }
                else
                {
                    try
                    {
                        // If the Bitmap constructor throws, bitmap becomes null and the pages are
                        // decoded by LoadTiffPages instead.
                        bitmap = new Bitmap(fileName);
                    }
                    catch (ArgumentException)
                    {
                        bitmap = null;
                    }
                    catch (Exception)
                    {
                        bitmap = null;
                    }
                    if (bitmap != null)
                    {
                        int frameCount = bitmap.GetFrameCount(FrameDimension.Page);
                        for (int j = 0; j < frameCount; j++)
                        {
                            string[] pageResults = null;
                            try
                            {
                                // Each page is made active on the one shared bitmap before
                                // reading; a page that throws is skipped and the loop moves on.
                                bitmap.SelectActiveFrame(FrameDimension.Page, j);
                                pageResults = K00.read(bitmap, barcodeType, setting);
                            }
                            catch (OutOfMemoryException)
                            {
                                continue;
                            }
                            catch (Exception)
                            {
                                continue;
                            }
                            if (pageResults != null && pageResults.Length > 0)
                            {
                                string[] merged = new string[results.Length + pageResults.Length];
                                for (int k = 0; k < results.Length; k++)
                                {
                                    merged[k] = results[k];
                                }
                                for (int k = results.Length; k < merged.Length; k++)
                                {
                                    merged[k] = pageResults[k - results.Length];
                                }
                                results = merged;
                            }
                        }
                    }
                    else
                    {
                        // Each page bitmap from LoadTiffPages is disposed in the finally block
                        // right after it is read, even when reading throws.
                        List<Bitmap> pages = K00.LoadTiffPages(fileName);
                        foreach (Bitmap current in pages)
                        {
                            string[] pageResults = null;
                            try
                            {
                                try
                                {
                                    pageResults = K00.read(current, barcodeType, setting);
                                }
                                finally
                                {
                                    current.Dispose();
                                }
                            }
                            catch (OutOfMemoryException)
                            {
                                continue;
                            }
                            catch (Exception)
                            {
                                continue;
                            }
                            if (pageResults != null && pageResults.Length > 0)
                            {
                                string[] merged = new string[results.Length + pageResults.Length];
                                for (int k = 0; k < results.Length; k++)
                                {
                                    merged[k] = results[k];
                                }
                                for (int k = results.Length; k < merged.Length; k++)
                                {
                                    merged[k] = pageResults[k - results.Length];
                                }
                                results = merged;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            // Only the bitmap opened here is disposed; it is null on the LoadTiffPages path, and
            // the outer catch returns before this point.
            if (bitmap != null)
            {
                bitmap.Dispose();
            }
            return results;
        }

        /// <summary>
        /// Returns an empty list, never null, when B00.ko gives null, when reader.ko returns a
        /// positive value, or when anything throws.
        /// </summary>
        private static List<Bitmap> LoadTiffPages(string fileName)
        {
            List<Bitmap> pages = new List<Bitmap>();
            try
            {
                B00 reader = B00.ko(fileName, 5);
                if (reader == null)
                {
                    return pages;
                }
                E01 info = new E01();
                int error = reader.ko(info);
                if (error > 0)
                {
                    return pages;
                }
                pages = reader.bsk();
            }
            catch (Exception)
            {
                pages = new List<Bitmap>();
            }
            return pages;
        }

        public static string[] read(Bitmap imageObject, int barcodeType, K03 setting)
        {
            if (barcodeType == -1)
            {
                return null;
            }
            K02[] details = K00.ReadDetails(imageObject, barcodeType, setting);
            return K00.ToStrings(details);
        }

        /// <summary>
        /// A null or empty input gives an empty array, so callers of read(Bitmap, ...) get an empty
        /// array, never null, when nothing is found.
        /// </summary>
        private static string[] ToStrings(K02[] details)
        {
            if (details == null || details.Length == 0)
            {
                return new string[0];
            }
            string[] texts = new string[details.Length];
            for (int i = 0; i < details.Length; i++)
            {
                texts[i] = details[i].Data;
            }
            return texts;
        }

        /// <summary>
        /// Uses a default K03 and follows the file path of the three-argument readInDetails.
        /// </summary>
        public static K02[] readInDetails(string fileName, int barcodeType)
        {
            K03 setting = new K03();
            return K00.readInDetails(fileName, barcodeType, setting);
        }

        public static K02[] readInDetails(Bitmap imageObject, int barcodeType)
        {
            // barcodeType -1 returns null. Unlike read, finding nothing can also return null here,
            // since the K02 array is returned as is.
            if (barcodeType == -1)
            {
                return null;
            }
            K03 setting = new K03();
            return K00.ReadDetails(imageObject, barcodeType, setting);
        }

        /// <summary>
        /// Same file and page flow as read(string, int, K03), but it gathers K02 records in page
        /// order and returns null if opening the file fails.
        /// </summary>
        public static K02[] readInDetails(string fileName, int barcodeType, K03 setting)
        {
            Bitmap bitmap;
            K02[] results = new K02[0];
            bool isTiff = false;
            try
            {
                if (fileName.ToUpper().EndsWith("TIF") || fileName.ToUpper().EndsWith("TIFF"))
                {
                    isTiff = true;
                }
                if (!isTiff)
                {
                    bitmap = (Bitmap)Image.FromFile(fileName);
                    K02[] pageResults = null;
                    try
                    {
                        pageResults = K00.readInDetails(bitmap, barcodeType, setting);
                    }
                    catch (OutOfMemoryException)
                    {
                    }
                    catch (Exception)
                    {
                    }
                    if (pageResults != null && pageResults.Length > 0)
                    {
                        K02[] merged = new K02[results.Length + pageResults.Length];
                        for (int j = 0; j < results.Length; j++)
                        {
                            merged[j] = results[j];
                        }
                        for (int j = results.Length; j < merged.Length; j++)
                        {
                            merged[j] = pageResults[j - results.Length];
                        }
                        results = merged;
                    }
                }
                else
                {
                    try
                    {
                        // A failure here switches to LoadTiffPages, and each of those pages is
                        // disposed right after it is read.
                        bitmap = new Bitmap(fileName);
                    }
                    catch (ArgumentException)
                    {
                        bitmap = null;
                    }
                    catch (Exception)
                    {
                        bitmap = null;
                    }
                    if (bitmap != null)
                    {
                        int frameCount = bitmap.GetFrameCount(FrameDimension.Page);
                        for (int j = 0; j < frameCount; j++)
                        {
                            K02[] pageResults = null;
                            try
                            {
                                bitmap.SelectActiveFrame(FrameDimension.Page, j);
                                pageResults = K00.readInDetails(bitmap, barcodeType, setting);
                            }
                            catch (OutOfMemoryException)
                            {
                                continue;
                            }
                            catch (Exception)
                            {
                                continue;
                            }
                            if (pageResults != null && pageResults.Length > 0)
                            {
                                K02[] merged = new K02[results.Length + pageResults.Length];
                                for (int k = 0; k < results.Length; k++)
                                {
                                    merged[k] = results[k];
                                }
                                for (int k = results.Length; k < merged.Length; k++)
                                {
                                    merged[k] = pageResults[k - results.Length];
                                }
                                results = merged;
                            }
                        }
                    }
                    else
                    {
                        List<Bitmap> pages = K00.LoadTiffPages(fileName);
                        foreach (Bitmap current in pages)
                        {
                            K02[] pageResults = null;
                            try
                            {
                                try
                                {
                                    pageResults = K00.readInDetails(current, barcodeType, setting);
                                }
                                finally
                                {
                                    current.Dispose();
                                }
                            }
                            catch (OutOfMemoryException)
                            {
                                continue;
                            }
                            catch (Exception)
                            {
                                continue;
                            }
                            if (pageResults != null && pageResults.Length > 0)
                            {
                                K02[] merged = new K02[results.Length + pageResults.Length];
                                for (int k = 0; k < results.Length; k++)
                                {
                                    merged[k] = results[k];
                                }
                                for (int k = results.Length; k < merged.Length; k++)
                                {
                                    merged[k] = pageResults[k - results.Length];
                                }
                                results = merged;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

            // Disposes only the bitmap opened here; the outer catch returns before this point.
            if (bitmap != null)
            {
                bitmap.Dispose();
            }
            return results;
        }

        public static K02[] readInDetails(Bitmap imageObject, int barcodeType, K03 setting)
        {
            if (barcodeType == -1)
            {
                return null;
            }
            return K00.ReadDetails(imageObject, barcodeType, setting);
        }

        /// <summary>
        /// Shared core of every Bitmap overload: scan, then turn each C01 into a K02.
        /// </summary>
        private static K02[] ReadDetails(Bitmap image, int barcodeType, K03 setting)
        {
            Supports.C01[] found = K00.ScanImage(image, barcodeType, setting);
            return K00.ToDetails(found);
        }

        /// <summary>
        /// Copies the data text, rotation and four corner points of each C01 into a new K02; a null
        /// input gives null.
        /// </summary>
        private static K02[] ToDetails(Supports.C01[] found)
        {
            if (found == null)
            {
                return null;
            }
            K02[] details = new K02[found.Length];
            for (int i = 0; i < details.Length; i++)
            {
                details[i] = new K02();
                details[i].Data = found[i].bth();
                details[i].Rotation = found[i].Rotation;
                details[i].X1 = found[i].X1;
                details[i].Y1 = found[i].Y1;
                details[i].X2 = found[i].X2;
                details[i].Y2 = found[i].Y2;
                details[i].X3 = found[i].X3;
                details[i].Y3 = found[i].Y3;
                details[i].X4 = found[i].X4;
                details[i].Y4 = found[i].Y4;
            }
            // Only the first record is changed, and only when at least one exists.
            if (K00.isTrial && details.Length > 0)
            {
                K00.MarkTrial(details);
            }
            return details;
        }

        private static void MarkTrial(K02[] details)
        {
            // The first character of Data is replaced by the "BCTrial" prefix, so "12345" becomes
            // "BCTrial2345".
            details[0].Data = "BCTrial" + details[0].Data.Substring(1);
        }

        /// <summary>
        /// isTrial starts true, and ToDetails reads it before marking results.
        /// </summary>
        private static bool isTrial = true;
        /// <summary>
        /// The type values are powers of two that callers OR together, for example CODE128 | EAN13
        /// = 5. ALL, 16777215, is 2^24 - 1, which sets every bit from 0 to 23.
        /// </summary>
        public static int CODE128 = 1;
        public static int EAN8 = 2;
        public static int EAN13 = 4;
        public static int UPCA = 8;
        public static int UPCE = 16;
        public static int CODE39 = 32;
        public static int INTERLEAVED25 = 64;
        public static int CODE93 = 512;
        public static int PATCH = 2048;
        public static int POSTNET = 4096;
        public static int PLANET = 8192;
        public static int RM4SCC = 16384;
        public static int AUPOST = 32768;
        public static int ONECODE = 65536;
        public static int CODE39EX = 262144;
        public static int DATAMATRIX = 1048576;
        public static int PDF417 = 2097152;
        public static int QRCODE = 4194304;
        public static int ALL = 16777215;
    }
}
