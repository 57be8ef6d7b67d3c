using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
    /// <summary>
    /// JPEG pictures inside TIFF files (compressions 6 and 7, read by Resources.B06). The JPEG
    /// decoding itself is handed on to System.Drawing; this class finds the JPEG streams in the
    /// file, puts the shared tables (JPEGTables) in front of each, and writes the decoded rows into
    /// the page as 24-bit rows.
    /// </summary>
    internal class A03
    {
        private static int stripRows;
        private static byte[] tables;

        /// <summary>
        /// Sets the number of rows each JPEG stream (strip) holds; 0 for one stream for the whole picture.
        /// </summary>
        internal static void sg(int rows)
        {
            stripRows = rows;
            if (rows == 0)
            {
                tables = null;
            }
        }

        /// <summary>
        /// Reads the JPEG tables stream (SOI, tables, EOI) at offset; the stream position is kept.
        /// </summary>
        internal static int sh(int offset, B01 stream)
        {
            long position = stream.Offset;
            byte[] data = ReadFrom(stream, offset);
            int end = FindMarker(data, 2, 0xD9);
            if (end > 0)
            {
                tables = new byte[end];
                Array.Copy(data, tables, end);
            }
            stream.amn(position);
            return end > 0 ? 0 : -1;
        }

        /// <summary>
        /// Decodes the JPEG stream at offset into page, and with a strip height set by sg the streams
        /// that follow it, one strip each. Returns 0, or -1 when no picture is decoded.
        /// </summary>
        internal static int sh(D02 page, B01 stream, int offset)
        {
            byte[] data = ReadFrom(stream, offset);
            List<Bitmap> strips = new List<Bitmap>();
            int height = 0;
            for (int start = FindMarker(data, 0, 0xD8); start >= 0; start = stripRows > 0 ? FindMarker(data, start, 0xD8) : -1)
            {
                int end = FindMarker(data, start + 2, 0xD9);
                end = end < 0 ? data.Length : end + 2;
                try
                {
                    strips.Add(Decode(data, start, end));
                }
                catch (ArgumentException)
                {
                    break;
                }
                height += strips[strips.Count - 1].Height;
                start = end;
            }
            if (strips.Count == 0)
            {
                return -1;
            }
            D05 image = new D05();
            image.Header = new D01();
            image.Header.l = 40u;
            image.Header.L = (uint)strips[0].Width;
            image.Header.m = (uint)height;
            image.Header.anh = 1;
            image.Header.ani = 24;
            int result = page.aol(image);
            int row = 0;
            foreach (Bitmap strip in strips)
            {
                if (result >= 0)
                {
                    row += CopyRows(strip, page, row);
                }
                strip.Dispose();
            }
            return result < 0 ? result : 0;
        }

        private static byte[] ReadFrom(B01 stream, int offset)
        {
            byte[] data = new byte[Math.Max(0L, stream.Length - offset)];
            stream.amn((long)offset);
            int count = stream.amq(data, 0, data.Length);
            if (count < data.Length)
            {
                Array.Resize(ref data, Math.Max(count, 0));
            }
            return data;
        }

        // Position of the marker FF code at or after start, or -1.
        private static int FindMarker(byte[] data, int start, int code)
        {
            for (int i = start; i + 1 < data.Length; i++)
            {
                if (data[i] == 0xFF && data[i + 1] == code)
                {
                    return i;
                }
            }
            return -1;
        }

        // Decodes data[start, end); the tables, without their EOI, go before the stream, without its SOI.
        private static Bitmap Decode(byte[] data, int start, int end)
        {
            MemoryStream jpeg = new MemoryStream();
            if (tables != null)
            {
                jpeg.Write(tables, 0, tables.Length);
                start += 2;
            }
            jpeg.Write(data, start, end - start);
            jpeg.Position = 0;
            using (Image decoded = Image.FromStream(jpeg))
            {
                return new Bitmap(decoded);
            }
        }

        private static int CopyRows(Bitmap strip, D02 page, int firstRow)
        {
            int count = strip.Height;
            BitmapData bits = strip.LockBits(new Rectangle(0, 0, strip.Width, strip.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            try
            {
                byte[] row = new byte[D00.amu(strip.Width, 24)];
                for (int y = 0; y < count; y++)
                {
                    System.Runtime.InteropServices.Marshal.Copy(bits.Scan0 + y * bits.Stride, row, 0, strip.Width * 3);
                    page.aom(row, firstRow + y, row.Length);
                }
            }
            finally
            {
                strip.UnlockBits(bits);
            }
            return count;
        }
    }
}
