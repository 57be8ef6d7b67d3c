/*
 * Copies between strings and byte or char buffers one element at a time. Conversions to bytes keep
 * only the low 8 bits of each char, so 0x141 becomes 0x41; bytes become chars of the same value.
 * The copying overloads write count elements from targetOffset onward, and out-of-range offsets
 * raise the usual index exception.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Native {
    internal class D01 {
        internal static void pg(string text, int offset, int count, byte[] target, int targetOffset) {
            for (int i = 0; i < count; i++) {
                target[i + targetOffset] = (byte) (text[offset + i] & 0xff);
            }
        }

        internal static void pg(string text, int offset, int count, char[] target, int targetOffset) {
            for (int i = 0; i < count; i++) {
                target[i + targetOffset] = text[offset + i];
            }
        }

        internal static byte[] pg(string text) {
            byte[] buffer = new byte[text.Length];
            for (int i = 0; i < text.Length; i++) {
                buffer[i] = (byte) (text[i] & 0xff);
            }
            return buffer;
        }

        internal static string pg(byte[] data, int offset, int count) {
            char[] chArray = new char[count];
            for (int i = 0; i < count; i++) {
                chArray[i] = (char) data[offset + i];
            }
            return new string(chArray, 0, count);
        }
    }
}
