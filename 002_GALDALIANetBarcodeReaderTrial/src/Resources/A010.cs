using System;

namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    class A010
    {
        internal static int rg(Supports.D02 rows, Supports.B01 input, int width, int height, int mode, int length, int depth)
        {
            int w = 0;
            int i;
            int transsize = 0;
            int ret = 0;

            int row_buffer_size = (width + 7 >> 3) * height * depth + 16;
            byte[] row_buffer_ref = new byte[row_buffer_size + 10000];

            int k;
            for (k = 0; k < row_buffer_size; k++) {
                row_buffer_ref[k] = 0; // Set array to 0, same as memset(row_buffer, 0, row_buffer_size);
            }

            byte[] psz = new byte[length+4000];
            input.amq(psz, 0, length);

            int pTo = 0;
            for (int pFrom = 0; pFrom < length; pFrom++)
            {
                if (psz[pFrom] == 0x5A && psz[pFrom + 3] == 0xD3 && psz[pFrom + 4] == 0xEE && psz[pFrom + 5] == 0xFB)
                {
                    System.Array.Copy(psz, pFrom + 9, psz, pTo, length - pFrom);
                    length -= 9;
                }

                pTo++;
            }

            if (depth == 8)
            {
                mode = 20;
            }

            if (ret < 0)
            {
                return ret;
            }

            if (depth == 1) /* bit depth is 1 */
            {
                transsize = (width + 7) / 8; /* convert to bytes */

                w = transsize;
            }
            else if (depth == 4) /* bit depth = 4 */
            {
                transsize = (width + 1) / 2; /* 2 gray levels per byte */

                for (; 0 != transsize % 4; transsize++) /* round up to dword */
                    ;

                w = (width + 1) / 2; /* exact size */
            }
            else if (depth == 8) /* bit depth = 8, no compression */
            {
                transsize = width; /* 1 gray level per byte */

                for (; 0 != (transsize % 4); transsize++) /* round up to dword */
                    ; /* empty */

                w = width; /* exact size */
            }

            for (; 0 != (w % 4); w++) /* round up to 32 bits */
                ; /* empty */

            byte[] outrow = new byte[w+5];
            int nByteOutRowPos = 0;


            for (i = 0; i < height; i++)
            {
                System.Array.Copy(row_buffer_ref, nByteOutRowPos, outrow, 0, w);

                if (depth == 1) /* convert black is 1 to BMP's white is 1 */
                {
                    for (int j = 0; j < w; j++)
                    {
                        outrow[j] = (byte)(outrow[j] ^ 255);
                    }
                }

                rows.aom(outrow, i, w);
                nByteOutRowPos += transsize;
            }

            return ret;
        }
    }
}
