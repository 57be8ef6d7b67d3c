/*
 * Packs an image's rows into one contiguous buffer and passes it to A03 as a one-bit image of
 * width L and height m, to be written through output. Rows are read one at a time with rows.aon,
 * and a negative result is returned at once. The byte-array overload sends count bytes straight to
 * output.amr.
 */
using System;

namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    class A011
    {
        internal static int rf(Supports.B01 output, Supports.D05 image, Supports.D02 rows)
        { 
	        B05 bitmap=new B05();
	        int width;
	        int bytewidth;
	        byte[] inrow;
	        byte[] bitsout;
	        int i;
            int ret = 0;
	 
	        width = Supports.D00.amu((int)image.Header.L, 1);
	        // Rounds the pixel width up to whole bytes. For example, 20 pixels gives (20+7)/8 = 3
	        // bytes per row.
	        bytewidth = (int)(image.Header.L + 7u) / 8; /* the byte width of one row */

	        bitsout=new byte[bytewidth * (long)image.Header.m];
	        inrow = new byte[width];

	        for (i=0;i<image.Header.m;i++) { 
                ret = rows.aon(inrow, i, width);
		        System.Array.Copy(inrow, 0, bitsout, i*bytewidth, bytewidth);
		        if (ret<0)
			        return ret;
	        }

	        A03.jt(bitmap, (int)image.Header.L, (int)image.Header.m, 1, bitsout, output);
	        A03.jt(bitmap);
	        A03.ju(bitmap);

	        return 0;

        }
        internal static void rf(byte[] buffer, int count, Supports.B01 output)
        {
            output.amr(buffer, 0, count);
        }

    }
}
