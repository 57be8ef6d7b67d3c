/*
 * Decodes an LZW code stream of 9- to 12-bit codes, read most significant bit first, into
 * fixed-size rows handed one at a time to B06.asl. The table-setup arx must run first so L01 has
 * its 4097 entries. The decoding arx then pulls codes through ReadCode, which refills a
 * 300000-byte input window from the B01 reader and keeps its bit position in a D00 state created
 * fresh on each call. Decoded bytes pile up in output until a full row exists, and the remainder
 * is then shifted to the front.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Resources {
         using GALDALIA.NetBarcodeReaderTrial.Supports;
         using GALDALIA.NetBarcodeReaderTrial.Native;

         internal class C00 {
                  private static int maxCodeBits = 12;
                  private static int endCode = 257;
                  private static int clearCode = 256;
                  internal C00() {
                  }
                  /// <summary>
                  /// Returns 1 once rowCount rows are passed on or end code 257 arrives. Returns -3
                  /// when the stream does not open with clear code 256, a code lies past the next
                  /// free entry, or a string will not fit in output. Returns -12 when the reader
                  /// yields nothing, and passes on any negative result of B06.asl. input must hold
                  /// at least 300000 bytes.
                  /// </summary>
                  internal static int arx(Supports.B01 reader, byte[] input, int row, int rowSize, byte[] output, int rowCount, Supports.D02 target, L01 table) {
                           byte first = 0;
                           D00 state = new D00();
                           int startRow = row;
                           int limit = 0;
                           int next = 0;
                           int length = 0;
                           // kd is the bit offset in the current byte, kf the byte index, kc the
                           // code width, kb its mask (511 at 9 bits), and ka the unread bit count;
                           // ka of 0 forces a fill on the first read.
                           state.kd = 0;
                           int previous = 0;
                           state.kc = 9;
                           state.ka = 0;
                           state.kb = (1 << (state.kc)) - 1;
                           state.kf = 0;
                           int code = ReadCode(reader, input, state);
                           // A stream not starting with the clear code is rejected before any row
                           // is delivered.
                           if (code == 256) {
                                    next = 0;
                                    // Each of the 256 root codes stands for its own byte, with
                                    // length 1 and no predecessor; -1 ends the backward walks
                                    // below.
                                    for (; next < 256; next++) {
                                             table.rw[next].gu = unchecked((byte) next);
                                             table.rw[next].gw = 1;
                                             table.rw[next].gv = -1;
                                    }
                                    state.kc = 9;
                                    state.kb = (1 << (state.kc)) - 1;
                                    // Codes 256 and 257 are reserved, so new strings start at 258;
                                    // limit 512 marks where the width grows.
                                    next = 258;
                                    limit = 1 << (state.kc);
                                    // The code after a clear is a single literal byte and becomes
                                    // the prefix of the next entry.
                                    code = ReadCode(reader, input, state);
                                    output[length++] = unchecked((byte) code);
                                    previous = code;
                           } else {
                                    return -3;
                           }
                           while (true) {
                                    if ((code = ReadCode(reader, input, state)) == 257) {
                                             // At the end code every undelivered row is passed to
                                             // B06.asl with whatever output holds, and the call
                                             // succeeds.
                                             while (row - startRow < rowCount) {
                                                      B06.asl(output, row++, (short) 0, target, table);
                                             }
                                             return 1;
                                    }
                                    if (code < 0) {
                                             return code;
                                    }
                                    if (code == 256) {
                                             next = 0;
                                             for (; next < 256; next++) {
                                                      table.rw[next].gu = unchecked((byte) next);
                                                      table.rw[next].gw = 1;
                                                      table.rw[next].gv = -1;
                                             }
                                             state.kc = 9;
                                             state.kb = (1 << (state.kc)) - 1;
                                             next = 258;
                                             limit = 1 << (state.kc);
                                             code = ReadCode(reader, input, state);
                                             output[length++] = unchecked((byte) code);
                                             previous = code;
                                    } else if (next < 4096) {
                                             // The new entry's length is the previous string's
                                             // plus one, set first because the code == next branch
                                             // reads it.
                                             table.rw[next].gw = (short) (table.rw[previous].gw + 1);
                                             // Known code: its string is written right to left by
                                             // following gv links from last byte to root, so first
                                             // ends as its first byte. Example: 300 linked to 270
                                             // linked to 65 fills three slots back to front, and
                                             // first becomes 65.
                                             if (code < next) {
                                                      int entry = code;
                                                      if (length + table.rw[code].gw > output.Length) {
                                                               return FillRemaining(output, row, startRow, rowCount, target, table);
                                                      }
                                                      length += table.rw[code].gw;
                                                      int position = length - 1;
                                                      while (entry >= 0) {
                                                               // A chain longer than its stored length is treated
                                                               // as a corrupt stream.
                                                               if (position < 0) {
                                                                        return FillRemaining(output, row, startRow, rowCount, target, table);
                                                               }
                                                               output[position] = table.rw[entry].gu;
                                                               first = output[position];
                                                               position--;
                                                               entry = table.rw[entry].gv;
                                                      }
                                                      table.rw[next].gu = first;
                                                      table.rw[next].gv = previous;
                                             } else if (code == next) {
                                                      int entry = previous;
                                                      if (table.rw[next].gw < 1 || length + table.rw[next].gw > output.Length) {
                                                               return FillRemaining(output, row, startRow, rowCount, target, table);
                                                      }
                                                      length += table.rw[next].gw;
                                                      int position = length - 2;
                                                      while (entry >= 0) {
                                                               if (position < 0) {
                                                                        return FillRemaining(output, row, startRow, rowCount, target, table);
                                                               }
                                                               output[position] = table.rw[entry].gu;
                                                               first = output[position];
                                                               position--;
                                                               entry = table.rw[entry].gv;
                                                      }
                                                      table.rw[next].gu = first;
                                                      table.rw[next].gv = previous;
                                                      output[length - 1] = first;
                                             } else {
                                                      while (row - startRow < rowCount) {
                                                               B06.asl(output, row++, (short) 0, target, table);
                                                      }
                                                      return -3;
                                             }
                                             previous = code;
                                             // The width grows one code early: at 9 bits, when
                                             // next reaches 511, width becomes 10 and limit 1024.
                                             // At 12 bits the width and mask stay while limit
                                             // keeps doubling.
                                             if (++next == limit - 1) {
                                                      if (state.kc != 12) {
                                                               state.kc++;
                                                      }
                                                      state.kb = (1 << (state.kc)) - 1;
                                                      limit <<= 1;
                                             }
                                    }
                                    // Each complete row at the front of output goes to B06.asl and
                                    // the leftover bytes move to index 0. Decoding stops once
                                    // rowCount rows are out, dropping any bytes still buffered.
                                    while (length >= rowSize) {
                                             int result = B06.asl(output, row, (short) 0, target, table);
                                             if (result < 0) {
                                                      return result;
                                             }
                                             if (length >= rowSize) {
                                                      System.Array.Copy(output, rowSize, output, 0, length - rowSize);
                                             }
                                             length -= rowSize;
                                             row++;
                                             if (row - startRow == rowCount) {
                                                      return 1;
                                             }
                                    }
                           }
                  }
                  /// <summary>
                  /// Calls B06.asl for every row not yet reached, ignoring its results, and still
                  /// reports -3 so the caller sees the failure.
                  /// </summary>
                  private static int FillRemaining(byte[] output, int row, int startRow, int rowCount, Supports.D02 target, L01 table) {
                           while (row - startRow < rowCount) {
                                    B06.asl(output, row++, (short) 0, target, table);
                           }
                           return -3;
                  }
                  /// <summary>
                  /// Returns the next kc-bit code, or -12 when a refill is due and the reader
                  /// returns 0; each code is cut from a 32-bit big-endian window starting at byte
                  /// kf.
                  /// </summary>
                  private static int ReadCode(Supports.B01 reader, byte[] input, D00 state) {
                           int fullRead,
                           pairRead,
                           singleRead;
                           if (state.ka < (state.kc & 65535)) {
                                    if (state.ka == 0) {
                                             fullRead = reader.amq(input, 0, 300000);
                                             if (fullRead == 0) {
                                                      return -12;
                                             }
                                             state.ka = 2400000;
                                             state.kd = 0;
                                             state.kf = 0;
                                    } else if (state.ka > 8) {
                                             input[0] = input[299998];
                                             input[1] = input[299999];
                                             pairRead = reader.amq(input, 2, 299998);
                                             if (pairRead == 0) {
                                                      return -12;
                                             }
                                             state.ka += 2399984;
                                             state.kf = 0;
                                    } else {
                                             input[0] = input[299999];
                                             singleRead = reader.amq(input, 1, 299999);
                                             if (singleRead == 0) {
                                                      return -12;
                                             }
                                             state.ka += 2399992;
                                             state.kf = 0;
                                    }
                           }
                           int bits = input[state.kf] & 255;
                           bits <<= 8;
                           bits |= input[state.kf + 1] & 255;
                           bits <<= 8;
                           bits |= input[state.kf + 2] & 255;
                           bits <<= 8;
                           bits |= input[state.kf + 3] & 255;
                           // Example: width 9 at bit offset 3 gives shift 20, bringing window bits
                           // 28 to 20 down to the bottom.
                           int shift = 32 - state.kc - state.kd;
                           int value = bits;
                           bits = value >> shift;
                           int code = bits & state.kb;
                           // The kc-bit advance is done as one byte plus kc - 8 bits, then kd is
                           // folded back into 0..7. Example: offset 7 at width 12 becomes 11, then
                           // 3, two bytes further on.
                           state.kd = (short) (state.kd + (state.kc - 8));
                           state.kf++;
                           while (state.kd > 7) {
                                    state.kd -= 8;
                                    state.kf++;
                           }
                           state.ka -= state.kc;
                           return code;
                  }
                  /// <summary>
                  /// Prepares the decoding table: 4097 slots, each given a new L00, then returns 0.
                  /// </summary>
                  internal static int arx(L01 table) {
                           table.rw = new L00[4097];
                           if (table.rw == null) {
                                    return -1;
                           }
                           for (int i = 0; i < 4097; i++) {
                                    table.rw[i] = new L00();
                           }
                           return 0;
                  }
         }
}
