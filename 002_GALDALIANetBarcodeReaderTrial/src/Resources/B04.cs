/*
 * Keeps a 4096-byte working buffer with counters, and appends single bytes to a doubly linked
 * chain of B03 chunks whose tail sits in the list head's ajb field, starting a freshly linked
 * chunk once the current one holds 3999 bytes.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Resources {
         using GALDALIA.NetBarcodeReaderTrial.Supports;
         using GALDALIA.NetBarcodeReaderTrial.Native;

         internal class B04 {
                  internal byte[] buffer;
                  internal int bufferLength;
                  internal long bitBuffer;
                  internal int bitCount;
                  internal int codeSize;
                  internal int nextCode;
                  internal long totalBytes;
                  internal B03 chunks;
                  /// <summary>
                  /// Starts with an empty 4096-byte buffer; the other fields keep their default
                  /// values.
                  /// </summary>
                  internal B04() {
                           buffer = new byte[4096];
                           bufferLength = 0;
                  }
                  /// <summary>
                  /// Only the low eight bits of value are stored, so 300 is written as 44.
                  /// </summary>
                  internal static void WriteByte(int value, B03 list) {
                           B03 current = list.ajb;
                           int index;
                           if (current.aiy < 3999) {
                                    byte[] data = current.aix;
                                    current.aiy = (index = current.aiy) + 1;
                                    data[index] = unchecked((byte) value);
                           } else {
                                    current.aiz = new B03();
                                    current.aiz.aja = current;
                                    byte[] nextData = current.aiz.aix;
                                    B03 next = current.aiz;
                                    int nextIndex;
                                    next.aiy = (nextIndex = next.aiy) + 1;
                                    nextData[nextIndex] = unchecked((byte) value);
                                    // Moving the tail makes the next call write into the new
                                    // chunk.
                                    list.ajb = current.aiz;
                           }
                  }
         }
}
