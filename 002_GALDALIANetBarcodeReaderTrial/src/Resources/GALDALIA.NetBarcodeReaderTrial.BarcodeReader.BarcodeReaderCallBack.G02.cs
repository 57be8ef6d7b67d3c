/*
 * Writes a D02 bitmap as a Windows BMP: a 14-byte file header, a 40-byte info header taken from
 * D01, an optional palette, then the pixel rows. atv writes through a B01 writer and returns 0.
 * atw writes the same bytes into a B00 that it creates with the computed file size, and returns
 * it. The two compute sizes identically and must stay in step.
 */
using GALDALIA.NetBarcodeReaderTrial;
using GALDALIA.NetBarcodeReaderTrial.Supports;


namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    internal class G02
    {

        internal static int atv(Supports.D02 sourceBitmap, Supports.B01 writer)
        {
            Supports.D01 temp1 = sourceBitmap.aoj();

            // tempInt is the row length that D00.amu computes from width L and bit count ani. qy
            // is the pixel-data offset, past both headers plus L() bytes. qv is the total size,
            // e.g. qy + 15000 for 300-byte rows and a height of 50.
            int tempInt = Supports.D00.amu((int)temp1.L, (int)temp1.ani);
            G00 file = new G00();
            file.qu = 0x424D;
            file.qw = 0;
            file.qx = 0;
            file.qy = (uint)(14 + 40 + sourceBitmap.L());
            file.qv = (uint)(file.qy + tempInt * (int)temp1.m);

            writer.amn(file.qu);
            writer.amn(file.qv, false);
            writer.amn(file.qw, false);
            writer.amn(file.qx, false);
            writer.amn(file.qy, false);

            // These eleven values follow the 40-byte info header order, with L as the width and m
            // as the height.
            writer.amn(temp1.l, false);
            writer.amn(temp1.L, false);
            writer.amn((uint)temp1.m, false);
            writer.amn(temp1.anh, false);
            writer.amn(temp1.ani, false);
            writer.amn(temp1.M, false);
            writer.amn(temp1.n, false);
            writer.amn(temp1.N, false);
            writer.amn(temp1.o, false);
            writer.amn(temp1.O, false);
            writer.amn(temp1.p, false);

            Supports.D04[] palette = sourceBitmap.aol();
            int offset;
            if (palette != null && palette.Length > 0)
            {
                // Each palette entry becomes 4 bytes written avc, avb, ava, auz, the reverse of
                // the order D06 uses for GIF colors.
                byte[] bgrq = new byte[palette.Length << 2];
                offset = 0;
                for (int s1 = 0; s1 < palette.Length; ++s1)
                {
                    bgrq[offset++] = palette[s1].avc;
                    bgrq[offset++] = palette[s1].avb;
                    bgrq[offset++] = palette[s1].ava;
                    bgrq[offset++] = palette[s1].auz;
                }
                writer.amr(bgrq, 0, bgrq.Length);
            }

            byte[] buffer_ = new byte[tempInt];
            // Rows are fetched from index m - 1 down to 0, so the bottom row comes first, as BMP
            // stores it.
            for (int s2 = 0; s2 < temp1.m; s2++)
            {
                sourceBitmap.aon(buffer_, (int)temp1.m - s2 - 1, buffer_.Length);
                writer.amr(buffer_, 0, buffer_.Length);
            }

            return 0;
        }

        internal static Supports.B00 atw(Supports.D02 sourceBitmap)
        {
            Supports.D01 temp1 = sourceBitmap.aoj();

            int tempInt = Supports.D00.amu((int)temp1.L, (int)temp1.ani);
            G00 file = new G00();
            file.qu = 0x424D;
            file.qw = 0;
            file.qx = 0;
            file.qy = (uint)(14 + 40  + sourceBitmap.L());
            file.qv = (uint)(file.qy + tempInt * (int)temp1.m);

            Supports.B00 dst = new Supports.B00((int)file.qv);
         
            dst.ajj(file.qu);
            dst.ajj(file.qv, false);
            dst.ajj(file.qw, false);
            dst.ajj(file.qx, false);
            dst.ajj(file.qy, false);

            dst.ajj(temp1.l, false);
            dst.ajj(temp1.L, false);
            dst.ajj((uint)temp1.m, false);
            dst.ajj(temp1.anh, false);
            dst.ajj(temp1.ani, false);
            dst.ajj(temp1.M, false);
            dst.ajj(temp1.n, false);
            dst.ajj(temp1.N, false);
            dst.ajj(temp1.o, false);
            dst.ajj(temp1.O, false);
            dst.ajj(temp1.p, false);

            Supports.D04[] palette = sourceBitmap.aol();
            int offset;
            if (palette != null && palette.Length > 0)
            {
                byte[] bgrq = new byte[palette.Length << 2];
                offset = 0;
                for (int s1 = 0; s1 < palette.Length; ++s1)
                {
                    bgrq[offset++] = palette[s1].avc;
                    bgrq[offset++] = palette[s1].avb;
                    bgrq[offset++] = palette[s1].ava;
                    bgrq[offset++] = palette[s1].auz;
                }
                dst.ajk(bgrq, 0, bgrq.Length);
            }

            byte[] buffer_ = new byte[tempInt];
            for (int s2 = 0; s2 < temp1.m; s2++)
            {
                sourceBitmap.aon(buffer_, (int)temp1.m - s2 - 1, buffer_.Length);
                dst.ajk(buffer_, 0, buffer_.Length);
            }

            return dst;
        }

    }

}
