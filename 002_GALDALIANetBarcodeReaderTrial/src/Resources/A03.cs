using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    /// <summary>
    /// JBIG (ITU-T T.82) coding. The work is handed on to the JBIG library of the machine
    /// (libjbig.so.0, Debian package libjbig0, which libtiff depends on): its decoder for JBIG
    /// strips of TIFF files (B06, state F01) and JBIG files (sg), its encoder for the writer A011
    /// (state B05). Results follow that library's older numbering: 0 done, 1 interrupted, 2 more
    /// data needed, larger values are errors.
    /// </summary>
    internal class A03
    {
        private const string Library = "libjbig.so.0";
        private const int StateSize = 65536;
        private static readonly Dictionary<F01, IntPtr> decoders = new Dictionary<F01, IntPtr>();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void DataOut(IntPtr start, UIntPtr length, IntPtr file);

        [DllImport(Library)] private static extern void jbg_dec_init(IntPtr s);
        [DllImport(Library)] private static extern void jbg_dec_maxsize(IntPtr s, UIntPtr xmax, UIntPtr ymax);
        [DllImport(Library)] private static extern int jbg_dec_in(IntPtr s, IntPtr data, UIntPtr length, out UIntPtr count);
        [DllImport(Library)] private static extern UIntPtr jbg_dec_getwidth(IntPtr s);
        [DllImport(Library)] private static extern UIntPtr jbg_dec_getheight(IntPtr s);
        [DllImport(Library)] private static extern IntPtr jbg_dec_getimage(IntPtr s, int plane);
        [DllImport(Library)] private static extern UIntPtr jbg_dec_getsize(IntPtr s);
        [DllImport(Library)] private static extern void jbg_dec_free(IntPtr s);
        [DllImport(Library)] private static extern void jbg_enc_init(IntPtr s, UIntPtr x, UIntPtr y, int planes, IntPtr p, DataOut dataOut, IntPtr file);
        [DllImport(Library)] private static extern void jbg_enc_out(IntPtr s);
        [DllImport(Library)] private static extern void jbg_enc_free(IntPtr s);

        internal static void jt(F01 decoder)
        {
            IntPtr state = Marshal.AllocHGlobal(StateSize);
            jbg_dec_init(state);
            decoders[decoder] = state;
        }

        internal static void jt(F01 decoder, int maxWidth, int maxHeight)
        {
            jbg_dec_maxsize(decoders[decoder], (UIntPtr)(uint)maxWidth, (UIntPtr)(uint)maxHeight);
        }

        internal static int jt(F01 decoder, byte[] data, int length, int[] consumed)
        {
            UIntPtr count;
            GCHandle pin = GCHandle.Alloc(data, GCHandleType.Pinned);
            int result;
            try
            {
                result = jbg_dec_in(decoders[decoder], pin.AddrOfPinnedObject(), (UIntPtr)(uint)length, out count) >> 4;
            }
            finally
            {
                pin.Free();
            }
            // Once the image is complete, what is left of the data is not part of it.
            consumed[0] = result == 0 ? length : (int)count;
            return result;
        }

        /// <summary>
        /// The decoded plane: rows of (width + 7) / 8 bytes, 1 bits black; null before an image is complete.
        /// </summary>
        internal static byte[] jt(F01 decoder, int plane)
        {
            IntPtr state = decoders[decoder];
            IntPtr image = jbg_dec_getimage(state, plane);
            if (image == IntPtr.Zero)
            {
                return null;
            }
            byte[] result = new byte[(int)jbg_dec_getsize(state)];
            Marshal.Copy(image, result, 0, result.Length);
            return result;
        }

        internal static void bse(F01 decoder)
        {
            IntPtr state = decoders[decoder];
            decoders.Remove(decoder);
            jbg_dec_free(state);
            Marshal.FreeHGlobal(state);
        }

        /// <summary>
        /// Reads a JBIG file into image as a 1-bit picture. Returns 0, or 4 when it cannot be decoded.
        /// </summary>
        internal static int sg(Supports.D02 image, Supports.B01 reader)
        {
            byte[] data = new byte[reader.Length];
            reader.amn(0L);
            int length = reader.amq(data, 0, data.Length);
            F01 decoder = new F01();
            jt(decoder);
            try
            {
                int[] consumed = new int[1];
                if (length <= 0 || jt(decoder, data, length, consumed) != 0)
                {
                    return 4;
                }
                byte[] bits = jt(decoder, 0);
                int width = (int)jbg_dec_getwidth(decoders[decoder]);
                int height = (int)jbg_dec_getheight(decoders[decoder]);
                int rowBytes = (width + 7) / 8;
                Supports.D05 picture = new Supports.D05();
                picture.Header = new Supports.D01();
                picture.Header.l = 40u;
                picture.Header.L = (uint)width;
                picture.Header.m = (uint)height;
                picture.Header.anh = 1;
                picture.Header.ani = 1;
                picture.ColorTable = new Supports.D04[] { new Supports.D04(), new Supports.D04() };
                picture.ColorTable[0].ava = picture.ColorTable[0].avb = picture.ColorTable[0].avc = byte.MaxValue;
                image.aol(picture);
                byte[] row = new byte[rowBytes];
                for (int y = 0; y < height; y++)
                {
                    Array.Copy(bits, y * rowBytes, row, 0, rowBytes);
                    image.aom(row, y, rowBytes);
                }
                return 0;
            }
            finally
            {
                bse(decoder);
            }
        }

        /// <summary>
        /// Starts encoding a picture of one or more planes of 1-bit rows ((width + 7) / 8 bytes, 1
        /// black) held one plane after another in bits; the encoded data goes to output through A011.rf.
        /// </summary>
        internal static void jt(B05 encoder, int width, int height, int planes, byte[] bits, Supports.B01 output)
        {
            int planeSize = (width + 7) / 8 * height;
            encoder.Bits = GCHandle.Alloc(bits, GCHandleType.Pinned);
            IntPtr[] pointers = new IntPtr[planes];
            for (int i = 0; i < planes; i++)
            {
                pointers[i] = encoder.Bits.AddrOfPinnedObject() + i * planeSize;
            }
            encoder.Planes = GCHandle.Alloc(pointers, GCHandleType.Pinned);
            encoder.Output = output;
            encoder.Callback = delegate(IntPtr start, UIntPtr length, IntPtr file)
            {
                byte[] chunk = new byte[(int)length];
                Marshal.Copy(start, chunk, 0, chunk.Length);
                A011.rf(chunk, chunk.Length, encoder.Output);
            };
            encoder.State = Marshal.AllocHGlobal(StateSize);
            jbg_enc_init(encoder.State, (UIntPtr)(uint)width, (UIntPtr)(uint)height, planes, encoder.Planes.AddrOfPinnedObject(), encoder.Callback, IntPtr.Zero);
        }

        internal static void jt(B05 encoder)
        {
            jbg_enc_out(encoder.State);
        }

        internal static void ju(B05 encoder)
        {
            jbg_enc_free(encoder.State);
            Marshal.FreeHGlobal(encoder.State);
            encoder.Planes.Free();
            encoder.Bits.Free();
        }
    }
}
