/*
 * Decodes a Data Matrix symbol from pixel values (oi), four corner points (oo) and a
 * square-or-rectangle flag (oj), leaving the text in os. ou drives the work: DetectSize scores
 * candidate module counts along each side with MeasureTiming, picks an index into the parallel
 * size tables, sets the start corner op and builds the grid of E02 regions in ok. ou then lets
 * each region adjust itself and shares points between neighbours. It builds or reuses the static
 * placement map and samples every module in ReadCodewords, checks the codewords with E04 and hands
 * the data part to DecodeCodewords. c drops every reference once decoding is finished.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Native {
    using System;

    internal class C05
    {
        /// <summary>
        /// Number of entries in each per-size table: indices 0–23 are square symbols and 24–29
        /// rectangles.
        /// </summary>
        private const int SizeCount = 30;
        /// <summary>
        /// Mode numbers used by DecodeCodewords, which writes them as the plain values 0–5 rather
        /// than through these names.
        /// </summary>
        private const int ModeAscii = 0;
        private const int ModeC40 = 1;
        private const int ModeText = 2;
        private const int ModeX12 = 3;
        private const int ModeEdifact = 4;
        private const int ModeBase256 = 5;
        internal static double[] nv;
        internal static double[] nw;
        internal static double[] nx;
        /// <summary>
        /// Pixel values indexed [x][y] relative to oq; MeasureTiming counts the entries equal to 0.
        /// </summary>
        internal byte[][] oi;
        /// <summary>
        /// True for square symbols; selects between the square and rectangle paths in DetectSize
        /// and MeasureTiming.
        /// </summary>
        internal bool oj;
        /// <summary>
        /// Regions indexed [column][row], created by DetectSize; ReadCodewords picks a module's
        /// region by dividing its mapping position by the region size.
        /// </summary>
        internal E02[][] ok;
        /// <summary>
        /// Data-area size for the current size index. BuildPlacement and ReadCodewords both read
        /// these, so ou sets them before calling either.
        /// </summary>
        private int mappingColumns;
        private int mappingRows;
        /// <summary>
        /// The four corner points; corner indices wrap modulo 4 throughout.
        /// </summary>
        internal C04 oo;
        /// <summary>
        /// Corner index 0–3 that DetectSize treats as the first of the four ordered corners.
        /// </summary>
        internal int op;
        /// <summary>
        /// Bounding box of oo from its pf; MeasureTiming shifts pixel positions by it before
        /// indexing oi.
        /// </summary>
        internal A07 oq;
        internal string os;
        /// <summary>
        /// Created on the first call to ou and reused until c clears it.
        /// </summary>
        private E04 corrector;
        /// <summary>
        /// Data-area {rows, columns} per size index: the symbol less two modules per region in each
        /// direction. The 10×10 square (index 0) gives 8×8, the 32×32 square with two regions gives
        /// 28×28, and 144×144 with six gives 132×132.
        /// </summary>
        private int[,] mappingSizes = new int[,] { { 8, 8 }, { 10, 10 }, { 12, 12 }, { 14, 14 }, { 16, 16 }, { 18, 18 }, { 20, 20 }, { 22, 22 }, { 24, 24 }, { 28, 28 }, { 32, 32 }, { 36, 36 }, { 40, 40 }, { 44, 44 },
            { 48, 48 }, { 56, 56 }, { 64, 64 }, { 72, 72 }, { 80, 80 }, { 88, 88 }, { 96, 96 }, { 108, 108 }, { 120, 120 }, { 132, 132 }, { 6, 16 }, { 6, 28 }, { 10, 24 }, { 10, 32 }, { 14, 32 }, { 14, 44 } };

        /// <summary>
        /// {rows, columns} of one region's data area, which is mappingSizes divided by DetectSize's
        /// region counts. For example, index 15 has 56×56 split into 4×4 regions of 14×14.
        /// </summary>
        private int[,] regionSizes = new int[,] { { 8, 8 }, { 10, 10 }, { 12, 12 }, { 14, 14 }, { 16, 16 }, { 18, 18 }, { 20, 20 }, { 22, 22 }, { 24, 24 }, { 14, 14 }, { 16, 16 }, { 18, 18 }, { 20, 20 }, { 22, 22 },
            { 24, 24 }, { 14, 14 }, { 16, 16 }, { 18, 18 }, { 20, 20 }, { 22, 22 }, { 24, 24 }, { 18, 18 }, { 20, 20 }, { 22, 22 }, { 6, 16 }, { 6, 14 }, { 10, 24 }, { 10, 16 }, { 14, 16 }, { 14, 22 } };

        /// <summary>
        /// Symbol side lengths in modules for square indices 0–23. They serve both as MeasureTiming
        /// candidates and as the symbol size in DetectSize.
        /// </summary>
        private int[] squareSizes = new int[] { 10, 12, 14, 16, 18, 20, 22, 24, 26, 32, 36, 40, 44, 48, 52, 64, 72, 80, 88, 96, 104, 120, 132, 144 };
        /// <summary>
        /// Rectangle candidates scored by MeasureTiming. DetectSize maps a match in these lists
        /// onto indices 24–29 by list position, so the order of entries is tied to that code.
        /// </summary>
        private int[] rectangleHeights = new int[] { 8, 12, 16 };
        private int[] rectangleWidths = new int[] { 18, 32, 26, 36, 48 };
        /// <summary>
        /// Codewords in the whole symbol, equal to (data + error) × blocks, for example (102 + 42)
        /// × 2 = 288 for index 14. ReadCodewords sizes its array with this.
        /// </summary>
        private int[] totalCodewords = new int[] { 8, 12, 18, 24, 32, 40, 50, 60, 72, 98, 128, 162, 200, 242, 288, 392, 512, 648, 800, 968, 1152, 1458, 1800, 2178, 12, 21, 30, 40, 56, 77 };
        /// <summary>
        /// Per-block counts: dataCodewords and errorCodewords give codewords per block and
        /// blockCounts the number of blocks. DecodeCodewords multiplies data by blocks.
        /// </summary>
        private int[] dataCodewords = new int[] { 3, 5, 8, 12, 18, 22, 30, 36, 44, 62, 86, 114, 144, 174, 102, 140, 92, 114, 144, 174, 136, 175, 163, 156, 5, 10, 16, 22, 32, 49 };
        private int[] errorCodewords = new int[] { 5, 7, 10, 12, 14, 18, 20, 24, 28, 36, 42, 48, 56, 68, 42, 56, 36, 48, 56, 68, 56, 68, 62, 62, 7, 11, 14, 18, 24, 28 };
        private int[] blockCounts = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 2, 2, 4, 4, 4, 4, 6, 6, 8, 10, 1, 1, 1, 1, 1, 1 };
        /// <summary>
        /// Placement maps, one per size index, shared by all instances and built on first use. A
        /// cell holds 0 when unset, 1 for a fixed module, or 10 × codeword + bit, where the
        /// codeword counts from 1 and the bit runs 1–8.
        /// </summary>
        private static short[][][] placements = new short[30][][];

        /// <summary>
        /// Only stores the inputs and computes the bounding box; nothing is decoded until ou runs.
        /// </summary>
        public C05(C04 bound, byte[][] bwVals, bool isSquare)
        {
            oo = bound;
            oq = bound.pf();
            oi = bwVals;
            oj = isSquare;
        }

        /// <summary>
        /// Calls c on every region before dropping it, then clears pixels, corners and results.
        /// Decoding again needs a new instance, because oo and oi are now null.
        /// </summary>
        internal void c()
        {
            oi = null;
            if (ok != null)
            {
                for (int i = 0; i < ok.Length; i++)
                {
                    for (int j = 0; j < ok[0].Length; j++)
                    {
                        ok[i][j].c();
                        ok[i][j] = null;
                    }
                }
            }
            ok = null;
            oo = null;
            oq = null;
            os = null;
            corrector = null;
        }

        /// <summary>
        /// Returns true when text was produced in os. Returns false when DetectSize reports -1 or
        /// when error correction fails on both reads.
        /// </summary>
        internal bool ou()
        {
            // DetectSize also fills ok and op, which every later step reads.
            int sizeIndex = DetectSize();
            if (sizeIndex == -1)
            {
                return false;
            }

            int regionColumns = regionSizes[sizeIndex, 1];
            int regionRows = regionSizes[sizeIndex, 0];
            // Module size in pixels, truncated: the larger of the x and y gaps between the first
            // region's wx[0] and wx[1], divided by the region's module columns. A gap of 160 with
            // 16 columns gives 10.
            double distanceX = Math.Abs((double)(ok[0][0].wx[0].adt - ok[0][0].wx[1].adt));
            double distanceY = Math.Abs((double)(ok[0][0].wx[0].adu - ok[0][0].wx[1].adu));
            int moduleSize = ((int)Math.Max(distanceX, distanceY)) / regionColumns;
            for (int i = 0; i < ok.Length; i++)
            {
                for (int j = 0; j < ok[i].Length; j++)
                {
                    E02 region = ok[i][j];
                    region.xa(regionColumns, regionRows, moduleSize);
                    // After xa has run on a region, its index-2 point is copied to the regions
                    // that share it. In DetectSize's corner order, index 2 of (i, j) is grid point
                    // (i+1, j+1), which is index 0 of (i+1, j+1), index 3 of (i, j+1) and index 1
                    // of (i+1, j). Regions are visited in increasing i and then j, so each copy
                    // lands before the receiving region's own xa call.
                    if ((i < (ok.Length - 1)) && (j < (ok[0].Length - 1)))
                    {
                        ok[i + 1][j + 1].wx[0].adt = region.wx[2].adt;
                        ok[i + 1][j + 1].wx[0].adu = region.wx[2].adu;
                        // The first column and the first row have no diagonal predecessor to
                        // supply index 0, so they take it from the previous region's index 1 or
                        // index 3.
                        if (i == 0)
                        {
                            ok[0][j + 1].wx[0].adt = region.wx[1].adt;
                            ok[0][j + 1].wx[0].adu = region.wx[1].adu;
                        }
                        if (j == 0)
                        {
                            ok[i + 1][0].wx[0].adt = region.wx[3].adt;
                            ok[i + 1][0].wx[0].adu = region.wx[3].adu;
                        }
                    }
                    if (j < (ok[0].Length - 1))
                    {
                        ok[i][j + 1].wx[3].adt = region.wx[2].adt;
                        ok[i][j + 1].wx[3].adu = region.wx[2].adu;
                    }
                    if (i < (ok.Length - 1))
                    {
                        ok[i + 1][j].wx[1].adt = region.wx[2].adt;
                        ok[i + 1][j].wx[1].adu = region.wx[2].adu;
                    }
                }
            }
            mappingColumns = mappingSizes[sizeIndex, 1];
            mappingRows = mappingSizes[sizeIndex, 0];
            for (int k = 0; k < ok.Length; k++)
            {
                for (int m = 0; m < ok[0].Length; m++)
                {
                    E02 current = ok[k][m];
                    // wy runs in both forms on every region only after all xa calls and point
                    // sharing are complete.
                    current.wy(true, regionColumns, regionRows);
                    current.wy(false, regionColumns, regionRows);
                }
            }
            mappingColumns = mappingSizes[sizeIndex, 1];
            mappingRows = mappingSizes[sizeIndex, 0];
            // The map depends only on the size index, so it is built once and reused by every
            // later decode of that size.
            if (placements[sizeIndex] == null)
            {
                BuildPlacement(sizeIndex);
            }
            if (corrector == null)
            {
                corrector = new E04(true);
            }
            int[] codewords = ReadCodewords(sizeIndex, regionColumns, regionRows);
            // A negative yy result counts as failure. The codewords are read again into a fresh
            // array and checked once more before giving up.
            if (corrector.yy(codewords, sizeIndex) < 0)
            {
                codewords = ReadCodewords(sizeIndex, regionColumns, regionRows);
                if (corrector.yy(codewords, sizeIndex) < 0)
                {
                    return false;
                }
            }
            DecodeCodewords(sizeIndex, codewords);
            return true;
        }

        /// <summary>
        /// Samples each mapping module once and sets codeword bits from the placement map. A cell
        /// value v other than 0 or 1 means bit v % 10 of codeword v / 10, with bit 1 the most
        /// significant. For example, v = 235 ORs 256 &gt;&gt; 5 = 8 into codewords[22]. The array
        /// starts at zero, so only modules for which bsx returns 1 set anything.
        /// </summary>
        private int[] ReadCodewords(int sizeIndex, int regionColumns, int regionRows)
        {
            int[] codewords = new int[totalCodewords[sizeIndex]];
            for (int i = 0; i < mappingRows; i++)
            {
                for (int k = 0; k < mappingColumns; k++)
                {
                    // The map is read from the bottom up: sampling row i uses map row mappingRows
                    // − 1 − i.
                    int placement = placements[sizeIndex][((mappingRows - i) - 1)][k];
                    if ((placement != 0) && (placement != 1))
                    {
                        int codewordIndex = placement / 10;
                        int bitIndex = placement % 10;
                        // Integer division picks the region and the remainder gives the place
                        // inside it. In a 32×32 mapping with 16×16 regions, row 20, column 5 is
                        // read from ok[0][1] at local (4, 5).
                        int bit = ok[k / regionColumns][i / regionRows].bsx(i % regionRows, k % regionColumns, regionColumns, regionRows);
                        if (bit == 1)
                        {
                            codewords[codewordIndex - 1] |= ((int)256) >> bitIndex;
                        }
                    }
                }
            }
            return codewords;
        }

        /// <summary>
        /// Turns the data codewords into os following the Data Matrix modes: 0 ASCII, 1 C40, 2
        /// Text, 3 X12, 4 EDIFACT, 5 Base256. mode carries the current mode across codewords.
        /// shiftSet holds a pending C40/Text shift set and upperShift a pending +128 for the next
        /// character. macro records a header so that a trailer is added at the end.
        /// </summary>
        private void DecodeCodewords(int sizeIndex, int[] codewords)
        {
            // Data codewords over all blocks, for example 92 × 4 = 368 for index 16. For index 23
            // the product 156 × 10 = 1560 is reduced to 1558; totalCodewords[23] = 2178 is
            // likewise two below (156 + 62) × 10.
            int dataCount = dataCodewords[sizeIndex] * blockCounts[sizeIndex];
            if (sizeIndex == 23)
            {
                dataCount -= 2;
            }
            string str = "";
            int mode = 0;
            int shiftSet = -1;
            int upperShift = 0;
            int macro = 0;
            for (int i = 0; i < dataCount; i++)
            {
                int codeword = codewords[i];
                // ASCII rules apply in ASCII mode. They also apply to the last codeword in C40,
                // Text or X12 and to the last two in EDIFACT, where a full pair or triple no
                // longer fits.
                if ((((mode == 0) || ((mode == 1) && (i == (dataCount - 1)))) || (((mode == 2) && (i == (dataCount - 1))) || ((mode == 3) && (i == (dataCount - 1))))) || ((mode == 4) && (i >= (dataCount - 2))))
                {
                    // 1–128 is one character, one below the codeword: 66 gives 'A'.
                    if ((codeword > 0) && (codeword <= 128))
                    {
                        str = str + ((char)((codeword - 1)));
                        continue;
                    }
                    // 129 stops decoding; later codewords are not read.
                    if (codeword == 0x81)
                    {
                        break;
                    }
                    // 130–229 are two digits: 172 − 130 = 42 gives "42".
                    if ((codeword >= 130) && (codeword <= 0xe5))
                    {
                        int pair = codeword - 130;
                        str = str + ((char)((pair / 10) + 0x30));
                        str = str + ((char)((pair % 10) + 0x30));
                        continue;
                    }
                    // 230 and 239 enter C40 and Text and drop any pending shift set. 231 enters
                    // Base256, 238 X12 and 240 EDIFACT.
                    if (codeword == 230)
                    {
                        mode = 1;
                        shiftSet = -1;
                        continue;
                    }
                    if (codeword == 0xe7)
                    {
                        mode = 5;
                        continue;
                    }
                    // 232 and 234 stay in the text as characters with their own codes.
                    if (codeword == 0xe8)
                    {
                        str = str + ((char)(codeword));
                        continue;
                    }
                    // 233 skips itself and the next three codewords.
                    if (codeword == 0xe9)
                    {
                        i += 3;
                        continue;
                    }
                    if (codeword == 0xea)
                    {
                        str = str + ((char)(codeword));
                        continue;
                    }
                    // Adds 127 to the next codeword, so 66 after 235 gives 193, which is 'A' +
                    // 128.
                    if (codeword == 0xeb)
                    {
                        int next = codewords[++i];
                        str = str + ((char)((next + 0x7f)));
                        continue;
                    }
                    // 236 and 237 act only as the first codeword. There they add a fixed header
                    // and set macro to 5 or 6 so a trailer follows; elsewhere they are ignored.
                    if (codeword == 0xec)
                    {
                        if (i == 0)
                        {
                            str = str + "[)>\u001e05\x001d";
                            macro = 5;
                        }
                        continue;
                    }
                    if (codeword == 0xed)
                    {
                        if (i == 0)
                        {
                            str = str + "[)>\u001e06\x001d";
                            macro = 6;
                        }
                        continue;
                    }
                    if (codeword == 0xee)
                    {
                        mode = 3;
                        continue;
                    }
                    if (codeword == 0xef)
                    {
                        mode = 2;
                        shiftSet = -1;
                        continue;
                    }
                    if (codeword == 240)
                    {
                        mode = 4;
                        continue;
                    }
                    // Values not matched above, such as 0 or 242–255, are skipped. 241 is kept
                    // with one to three following codewords: one when the first of them is below
                    // 128, two when it is below 192, otherwise three.
                    if (codeword != 0xf1)
                    {
                        continue;
                    }
                    str = str + ((char)(codeword));
                    int first = codewords[++i];
                    str = str + ((char)(first));
                    if (first < 0x80)
                    {
                        continue;
                    }
                    int second = codewords[++i];
                    str = str + ((char)(second));
                    if (first < 0xc0)
                    {
                        continue;
                    }
                    int third = codewords[++i];
                    str = str + ((char)(third));
                    continue;
                }
                // C40 and Text share one decoder. They differ only in which letter case is the
                // basic set (basicBase) and which is reached by shift 3 (shiftBase). 254 returns
                // to ASCII.
                if ((mode == 1) || (mode == 2))
                {
                    int basicBase = (mode == 1) ? 0x41 : 0x61;
                    int shiftBase = (mode == 1) ? 0x61 : 0x41;
                    if (codeword == 0xfe)
                    {
                        mode = 0;
                        continue;
                    }
                    int low = codewords[++i];
                    // Two codewords pack three values 0–39 as c1 × 256 + c2 − 1 = v1 × 1600 + v2 ×
                    // 40 + v3. For example, 89 and 233 give 23016, which splits into 14, 15, 16
                    // and decodes in C40 as "ABC".
                    int packed = ((codeword * 0x100) + low) - 1;
                    int[] values = new int[] { 0, 0, 0 };
                    values[2] = packed % 40;
                    packed /= 40;
                    values[1] = packed % 40;
                    values[0] = packed / 40;
                    for (int j = 0; j < 3; j++)
                    {
                        int value = values[j];
                        // With no shift pending, values 0–2 select a shift set for the next value,
                        // 3 is a space, 4–13 are digits (4 + 0x2c = '0') and 14–39 are letters
                        // from basicBase. Each character written adds upperShift and then clears
                        // it.
                        if (shiftSet == -1)
                        {
                            if (value <= 2)
                            {
                                shiftSet = value;
                            }
                            else
                            {
                                if (value == 3)
                                {
                                    str = str + ((char)((0x20 + upperShift)));
                                    upperShift = 0;
                                    continue;
                                }
                                if (value <= 13)
                                {
                                    str = str + ((char)(((value + 0x2c) + upperShift)));
                                    upperShift = 0;
                                    continue;
                                }
                                str = str + ((char)((((value + basicBase) - 14) + upperShift)));
                                upperShift = 0;
                                continue;
                            }
                        }
                        else if (shiftSet == 0)
                        {
                            // Shift 1: the value is used directly as the character code.
                            str = str + ((char)((value + upperShift)));
                            shiftSet = -1;
                            upperShift = 0;
                        }
                        else if (shiftSet == 1)
                        {
                            // Shift 2: 0–14 map to '!'–'/', 15–21 to ':'–'@' and 22–26 to '['–'_'.
                            // 27 only clears upperShift, and 30 sets it to 128 for the next
                            // character. Other values write nothing.
                            if (value <= 14)
                            {
                                str = str + ((char)(((value + 0x21) + upperShift)));
                                upperShift = 0;
                            }
                            else if (value <= 0x15)
                            {
                                str = str + ((char)(((value + 0x2b) + upperShift)));
                                upperShift = 0;
                            }
                            else if (value <= 0x1a)
                            {
                                str = str + ((char)(((value + 0x45) + upperShift)));
                                upperShift = 0;
                            }
                            else if (value == 0x1b)
                            {
                                upperShift = 0;
                            }
                            else if (value == 30)
                            {
                                upperShift = 0x80;
                            }
                            shiftSet = -1;
                        }
                        else if (shiftSet == 2)
                        {
                            // Shift 3: 0 is '`', 1–26 are letters from shiftBase, and larger
                            // values add 0x60 (27 gives '{').
                            if (value == 0)
                            {
                                str = str + ((char)((0x60 + upperShift)));
                            }
                            else if (value <= 0x1a)
                            {
                                str = str + ((char)(((value + shiftBase) - 1) + upperShift));
                            }
                            else
                            {
                                str = str + ((char)(((value + 0x60) + upperShift)));
                            }
                            upperShift = 0;
                            shiftSet = -1;
                        }
                    }
                    continue;
                }
                // X12 uses the same pairing as C40. Values 0–3 are CR, '*', '>' and space, 4–13
                // are digits, and 14–39 are 'A'–'Z' (14 + 0x33 = 'A'). 254 returns to ASCII.
                if (mode == 3)
                {
                    if (codeword == 0xfe)
                    {
                        mode = 0;
                        continue;
                    }
                    int low = codewords[++i];
                    int packed = ((codeword * 0x100) + low) - 1;
                    int[] values = new int[3];
                    values[0] = (packed / 40) / 40;
                    values[1] = (packed / 40) % 40;
                    values[2] = packed % 40;
                    for (int j = 0; j < 3; j++)
                    {
                        if (values[j] == 0)
                        {
                            str += "\r";
                        }
                        else if (values[j] == 1)
                        {
                            str += "*";
                        }
                        else if (values[j] == 2)
                        {
                            str += ">";
                        }
                        else if (values[j] == 3)
                        {
                            str += " ";
                        }
                        else if (values[j] <= 13)
                        {
                            str = str + ((char)((values[j] + 0x2c)));
                        }
                        else
                        {
                            str = str + ((char)((values[j] + 0x33)));
                        }
                    }
                    continue;
                }
                if (mode == 4)
                {
                    // EDIFACT: three codewords carry four 6-bit values. These are the top 6 bits
                    // of the first codeword, 2 + 4 bits across the first and second, 4 + 2 across
                    // the second and third, and the low 6 bits of the third. A value of 31 returns
                    // to ASCII at once, so a group cut short consumes only the codewords read so
                    // far.
                    int sextet = codeword >> 2;
                    if (sextet == 0x1f)
                    {
                        mode = 0;
                        continue;
                    }
                    // Values below 32 get 0x40 added (1 gives 'A'); values 32–63 are kept as they
                    // are (32 is a space).
                    str = str + ((sextet <= 0x1f) ? ((char)((sextet + 0x40))) : ((char)(sextet)));
                    int secondByte = codewords[++i];
                    sextet = ((codeword & 3) * 0x10) + (secondByte >> 4);
                    if (sextet == 0x1f)
                    {
                        mode = 0;
                    }
                    else
                    {
                        str = str + ((sextet <= 0x1f) ? ((char)((sextet + 0x40))) : ((char)(sextet)));
                        int thirdByte = codewords[++i];
                        sextet = ((secondByte & 15) * 4) + (thirdByte >> 6);
                        if (sextet == 0x1f)
                        {
                            mode = 0;
                        }
                        else
                        {
                            str = str + ((sextet <= 0x1f) ? ((char)((sextet + 0x40))) : ((char)(sextet)));
                            sextet = thirdByte & 0x3f;
                            if (sextet == 0x1f)
                            {
                                mode = 0;
                            }
                            else
                            {
                                str = str + ((sextet <= 0x1f) ? ((char)((sextet + 0x40))) : ((char)(sextet)));
                            }
                        }
                    }
                    continue;
                }
                // Base256: each codeword is unmasked by subtracting ((149 × p) mod 255) + 1, where
                // p = i + 1 is its 1-based position, and adding 256 if the result is negative.
                // With 231 at position 1, the length codeword at position 2 loses 44, so a raw 50
                // means 6 bytes.
                if (mode == 5)
                {
                    int length = codeword;
                    length -= (((((i + 1) * 0x95) % 0xff) + 1) + 0x100) & 0xff;
                    if (length < 0)
                    {
                        length += 0x100;
                    }
                    // A length of 0 means every remaining data codeword belongs to this field.
                    if (length == 0)
                    {
                        length = (dataCount - i) - 1;
                    }
                    else if (length >= 250)
                    {
                        // Lengths of 250 and above take a second unmasked codeword: (first − 249)
                        // × 250 + second, so 250 followed by 10 gives 260.
                        int lengthLow = codewords[++i];
                        lengthLow -= (((((i + 1) * 0x95) % 0xff) + 1) + 0x100) & 0xff;
                        if (lengthLow < 0)
                        {
                            lengthLow += 0x100;
                        }
                        length = ((length - 0xf9) * 250) + lengthLow;
                    }
                    // Each byte is unmasked using its own position and appended as a char of that
                    // value. Afterwards decoding is back in ASCII mode.
                    for (int n = 0; n < length; n++)
                    {
                        int data = codewords[++i];
                        data -= (((((i + 1) * 0x95) % 0xff) + 1) + 0x100) & 0xff;
                        if (data < 0)
                        {
                            data += 0x100;
                        }
                        str = str + ((char)(data));
                    }
                    mode = 0;
                }
            }
            // A macro header written at the start gets a fixed trailer here.
            if (macro != 0)
            {
                str = str + "\u001e\x0004";
            }
            os = str;
        }

        /// <summary>
        /// Fills the placement map for one size by walking diagonals in alternating directions from
        /// row 4, column 0. At each free in-range position it places the eight-module shape of the
        /// next codeword, numbering from 1. mappingRows and mappingColumns must already describe
        /// sizeIndex.
        /// </summary>
        private void BuildPlacement(int sizeIndex)
        {
            placements[sizeIndex] = new short[mappingRows][];
            for (int i = 0; i < mappingRows; i++)
            {
                placements[sizeIndex][i] = new short[mappingColumns];
            }
            int codeword = 1;
            int col = 0;
            int row = 4;
            do
            {
                // Corner shapes take the place of a normal shape at one point of the walk, chosen
                // by map size. Corner1 fires at (mappingRows, 0). Corner2 fires at (mappingRows −
                // 2, 0) when mappingColumns is not a multiple of 4, and Corner3 at the same point
                // when it is 4 mod 8. Corner4 fires at (mappingRows + 4, 2) when mappingColumns is
                // a multiple of 8.
                if (row == mappingRows && col == 0) PlaceCorner1(sizeIndex, codeword++);

                if (row == mappingRows - 2 && col == 0 && (mappingColumns % 4) != 0) PlaceCorner2(sizeIndex, codeword++);

                if (row == mappingRows - 2 && col == 0 && (mappingColumns % 8) == 4) PlaceCorner3(sizeIndex, codeword++);

                if (row == mappingRows + 4 && col == 2 && (mappingColumns % 8) == 0) PlaceCorner4(sizeIndex, codeword++);

                // Up-right sweep, stepping two rows up and two columns right. Cells already filled
                // by an earlier shape or a corner are left alone.
                do
                {
                    if (row < mappingRows && col >= 0 && placements[sizeIndex][row][col] == 0)
                    {
                        PlaceUtah(sizeIndex, row, col, codeword++);
                    }
                    row -= 2;
                    col += 2;
                }
                while ((row >= 0) && (col < mappingColumns));

                // Turn point: the down-left sweep starts one row lower and three columns further
                // right.
                row += 1;
                col += 3;

                do
                {
                    if ((row >= 0) && (col < mappingColumns) && (placements[sizeIndex][row][col] == 0))
                    {
                        PlaceUtah(sizeIndex, row, col, codeword++);
                    }
                    row += 2;
                    col -= 2;
                }
                while ((row < mappingRows) && (col >= 0));
                // The next up-right sweep starts three rows lower and one column right. The walk
                // ends only when both row and column are past the map.
                row += 3;
                col += 1;
            }
            while ((row < mappingRows) || (col < mappingColumns));

            // When the walk leaves the bottom-right cell empty, it and the cell diagonally up-left
            // are marked 1, which ReadCodewords skips.
            if (placements[sizeIndex][(mappingRows - 1)][mappingColumns - 1] == 0)
            {
                placements[sizeIndex][(mappingRows - 1)][mappingColumns - 1] = 1;
                placements[sizeIndex][mappingRows - 2][mappingColumns - 2] = 1;
            }
        }

        /// <summary>
        /// Writes one module's code. A row above the top wraps to the bottom and shifts the column
        /// by 4 − ((mappingRows + 4) mod 8); a column left of the edge wraps to the right with the
        /// matching row shift. With 10 rows, row −1 becomes row 9 and the column moves by 4 − 6 =
        /// −2.
        /// </summary>
        private void PlaceModule(int sizeIndex, int row, int col, int codeword, int bit)
        {
            if (row < 0)
            {
                row += mappingRows;
                col += (4 - ((mappingRows + 4) % 8));
            }
            if (col < 0)
            {
                col += mappingColumns;
                row += (4 - ((mappingColumns + 4) % 8));
            }
            placements[sizeIndex][row][col] = (short)(((10 * codeword) + bit));
        }

        // Utah cell
        private void PlaceUtah(int sizeIndex, int row, int col, int codeword)
        {
            // Bits 1–8 fill a fixed shape ending at (row, col): two modules two rows up, three
            // modules one row up and three on the row itself, with bit 8 at (row, col). Parts that
            // fall off the top or left wrap through PlaceModule.
            PlaceModule(sizeIndex, row - 2, col - 2, codeword, 1);
            PlaceModule(sizeIndex, row - 2, col - 1, codeword, 2);
            PlaceModule(sizeIndex, row - 1, col - 2, codeword, 3);
            PlaceModule(sizeIndex, row - 1, col - 1, codeword, 4);
            PlaceModule(sizeIndex, row - 1, col, codeword, 5);
            PlaceModule(sizeIndex, row, col - 2, codeword, 6);
            PlaceModule(sizeIndex, row, col - 1, codeword, 7);
            PlaceModule(sizeIndex, row, col, codeword, 8);
        }

        /// <summary>
        /// Each corner shape splits its eight bits between cells at the bottom or left edge and
        /// cells along the top or right edge, so one codeword spans opposite sides of the map.
        /// </summary>
        private void PlaceCorner1(int sizeIndex, int codeword)
        {
            PlaceModule(sizeIndex, (mappingRows - 1), 0, codeword, 1);
            PlaceModule(sizeIndex, (mappingRows - 1), 1, codeword, 2);
            PlaceModule(sizeIndex, (mappingRows - 1), 2, codeword, 3);
            PlaceModule(sizeIndex, 0, mappingColumns - 2, codeword, 4);
            PlaceModule(sizeIndex, 0, mappingColumns - 1, codeword, 5);
            PlaceModule(sizeIndex, 1, mappingColumns - 1, codeword, 6);
            PlaceModule(sizeIndex, 2, mappingColumns - 1, codeword, 7);
            PlaceModule(sizeIndex, 3, mappingColumns - 1, codeword, 8);
        }

        private void PlaceCorner2(int sizeIndex, int codeword)
        {
            PlaceModule(sizeIndex, (mappingRows - 3), 0, codeword, 1);
            PlaceModule(sizeIndex, (mappingRows - 2), 0, codeword, 2);
            PlaceModule(sizeIndex, (mappingRows - 1), 0, codeword, 3);
            PlaceModule(sizeIndex, 0, mappingColumns - 4, codeword, 4);
            PlaceModule(sizeIndex, 0, mappingColumns - 3, codeword, 5);
            PlaceModule(sizeIndex, 0, mappingColumns - 2, codeword, 6);
            PlaceModule(sizeIndex, 0, mappingColumns - 1, codeword, 7);
            PlaceModule(sizeIndex, 1, mappingColumns - 1, codeword, 8);
        }

        private void PlaceCorner3(int sizeIndex, int codeword)
        {
            PlaceModule(sizeIndex, (mappingRows - 3), 0, codeword, 1);
            PlaceModule(sizeIndex, (mappingRows - 2), 0, codeword, 2);
            PlaceModule(sizeIndex, (mappingRows - 1), 0, codeword, 3);
            PlaceModule(sizeIndex, 0, mappingColumns - 2, codeword, 4);
            PlaceModule(sizeIndex, 0, mappingColumns - 1, codeword, 5);
            PlaceModule(sizeIndex, 1, mappingColumns - 1, codeword, 6);
            PlaceModule(sizeIndex, 2, mappingColumns - 1, codeword, 7);
            PlaceModule(sizeIndex, 3, mappingColumns - 1, codeword, 8);
        }

        private void PlaceCorner4(int sizeIndex, int codeword)
        {
            PlaceModule(sizeIndex, (mappingRows - 1), 0, codeword, 1);
            PlaceModule(sizeIndex, (mappingRows - 1), mappingColumns - 1, codeword, 2);
            PlaceModule(sizeIndex, 0, mappingColumns - 3, codeword, 3);
            PlaceModule(sizeIndex, 0, mappingColumns - 2, codeword, 4);
            PlaceModule(sizeIndex, 0, mappingColumns - 1, codeword, 5);
            PlaceModule(sizeIndex, 1, mappingColumns - 3, codeword, 6);
            PlaceModule(sizeIndex, 1, mappingColumns - 2, codeword, 7);
            PlaceModule(sizeIndex, 1, mappingColumns - 1, codeword, 8);
        }

        /// <summary>
        /// Scores, for each candidate module count, how strongly the side from corner from to
        /// corner to alternates. The sample line is pulled inward from the side by each end's
        /// offset divided by the count. size evenly spaced points are looked up in oi, and pixels
        /// equal to 0 are tallied separately at even and odd positions. The score is |even − odd| ×
        /// 200 / size, so 5 even and 0 odd hits for size 10 score 100.
        /// </summary>
        private int[] MeasureTiming(int from, int to, int[] sizes)
        {
            int[] scores = new int[sizes.Length];
            // Corner diagonally opposite each end, modulo 4.
            int oppositeFrom = from + 2;
            if (oppositeFrom >= 4)
            {
                oppositeFrom -= 4;
            }
            int oppositeTo = to + 2;
            if (oppositeTo >= 4)
            {
                oppositeTo -= 4;
            }
            int fromOffsetX = 0;
            int fromOffsetY = 0;
            int toOffsetX = 0;
            int toOffsetY = 0;
            if (oj)
            {
                // Squares: each end moves toward the centre, along half the vector to its opposite
                // corner.
                fromOffsetX = (oo.pd[oppositeFrom] - oo.pd[from]) / 2;
                fromOffsetY = (oo.pe[oppositeFrom] - oo.pe[from]) / 2;
                toOffsetX = (oo.pd[oppositeTo] - oo.pd[to]) / 2;
                toOffsetY = (oo.pe[oppositeTo] - oo.pe[to]) / 2;
            }
            else
            {
                // Rectangles: both offsets come from half the side vector (from − to), turned by
                // 45 degrees one way or the other and lengthened by √2; the start's result is
                // negated.
                int halfX = (oo.pd[from] - oo.pd[to]) / 2;
                int halfY = (oo.pe[from] - oo.pe[to]) / 2;
                fromOffsetX = -halfX + halfY;
                fromOffsetY = -halfX - halfY;
                toOffsetX = halfX + halfY;
                toOffsetY = -halfX + halfY;
            }
            int length = Distance(from, to);
            for (int i = 0; i < sizes.Length; i++)
            {
                int size = sizes[i];
                // Stops at the first candidate with fewer than 2 pixels per module along the side.
                // That candidate and every later entry keep a score of 0, even in the width list,
                // whose order is not ascending.
                if (length < (size * 2))
                {
                    break;
                }
                int startX = oo.pd[from] + (fromOffsetX / size);
                int startY = oo.pe[from] + (fromOffsetY / size);
                int endX = oo.pd[to] + (toOffsetX / size);
                int endY = oo.pe[to] + (toOffsetY / size);
                int evenHits = 0;
                int oddHits = 0;
                for (int j = 0; j < sizes[i]; j++)
                {
                    // Integer interpolation runs j from 0 to size − 1, so the first and last
                    // points fall on the line's ends. Points outside oq are not counted.
                    int px = (startX + (((endX - startX) * j) / (size - 1))) - oq.fr;
                    if ((px >= 0) && (px < oq.ft))
                    {
                        int py = (startY + (((endY - startY) * j) / (size - 1))) - oq.fs;
                        if (((py >= 0) && (py < oq.fu)) && (oi[px][py] == 0))
                        {
                            if ((j % 2) == 0)
                            {
                                evenHits++;
                            }
                            else
                            {
                                oddHits++;
                            }
                        }
                    }
                }
                scores[i] = (Math.Abs((int)(evenHits - oddHits)) * 200) / size;
            }

            return scores;
        }

        /// <summary>
        /// Folds corner indices from −4..7 into 0..3 and returns the truncated Euclidean length: dx
        /// 30 and dy 40 give 50.
        /// </summary>
        private int Distance(int from, int to)
        {
            if (from < 0)
            {
                from += 4;
            }
            else if (from > 3)
            {
                from -= 4;
            }
            if (to < 0)
            {
                to += 4;
            }
            else if (to > 3)
            {
                to -= 4;
            }
            int dx = oo.pd[from] - oo.pd[to];
            int dy = oo.pe[from] - oo.pe[to];
            return (int)Math.Sqrt((double)((dx * dx) + (dy * dy)));
        }

        /// <summary>
        /// Chooses the size index and start corner, then builds the region grid in ok. Every
        /// candidate is scored on all four sides and the single highest score wins. Ties keep the
        /// earlier side and size, and because best starts at −1, an all-zero table picks side 0 and
        /// index 0.
        /// </summary>
        private int DetectSize()
        {
            int[][] scores;
            int sizeIndex = -1;
            int horizontalRegions = -1;
            int verticalRegions = -1;
            if (oj)
            {
                scores = new int[4][];
                scores[0] = MeasureTiming(0, 1, squareSizes);
                scores[1] = MeasureTiming(1, 2, squareSizes);
                scores[2] = MeasureTiming(2, 3, squareSizes);
                scores[3] = MeasureTiming(3, 0, squareSizes);
                int best = -1;
                int bestSide = -1;
                for (int i = 0; i < 4; i++)
                {
                    for (int k = 0; k < scores[0].Length; k++)
                    {
                        if (scores[i][k] > best)
                        {
                            best = scores[i][k];
                            bestSide = i;
                            sizeIndex = k;
                        }
                    }
                }
                // op is whichever neighbour of bestSide scores higher at the winning size, or
                // bestSide itself when the previous neighbour scores at least as high, turned by
                // two corners. For example, bestSide 1 with the next side ahead gives 2 + 2 = 4,
                // which wraps to 0.
                int previousSide = (bestSide != 0) ? (bestSide - 1) : 3;
                int nextSide = (bestSide != 3) ? (bestSide + 1) : 0;
                op = (scores[nextSide][sizeIndex] > scores[previousSide][sizeIndex]) ? nextSide : bestSide;
                op += 2;
                if (op > 3)
                {
                    op -= 4;
                }
                // Square region counts: indices 0–8 use one region, 9–14 two by two, 15–20 four by
                // four and 21–23 six by six, matching mappingSizes divided by regionSizes.
                if (sizeIndex < 9)
                {
                    horizontalRegions = 1;
                    verticalRegions = 1;
                }
                else if (sizeIndex < 15)
                {
                    horizontalRegions = 2;
                    verticalRegions = 2;
                }
                else if (sizeIndex < 0x15)
                {
                    horizontalRegions = 4;
                    verticalRegions = 4;
                }
                else if (sizeIndex < 0x18)
                {
                    horizontalRegions = 6;
                    verticalRegions = 6;
                }
            }
            else
            {
                // The longer of sides 0→1 and 1→2, together with its opposite side, is scored
                // against widths; the other pair is scored against heights.
                int firstSide = Distance(0, 1);
                int secondSide = Distance(1, 2);
                scores = new int[4][];
                scores[0] = MeasureTiming(0, 1, (firstSide >= secondSide) ? rectangleWidths : rectangleHeights);
                scores[1] = MeasureTiming(1, 2, (firstSide >= secondSide) ? rectangleHeights : rectangleWidths);
                scores[2] = MeasureTiming(2, 3, (firstSide >= secondSide) ? rectangleWidths : rectangleHeights);
                scores[3] = MeasureTiming(3, 0, (firstSide >= secondSide) ? rectangleHeights : rectangleWidths);
                int best = -1;
                int bestSide = -1;
                for (int j = 0; j < 4; j++)
                {
                    for (int m = 0; m < scores[j].Length; m++)
                    {
                        if (scores[j][m] > best)
                        {
                            best = scores[j][m];
                            bestSide = j;
                            sizeIndex = m;
                        }
                    }
                }
                // Best match on a height list: height 8, 12 or 16 is paired with whichever of
                // widths 18 or 32, 26 or 36, and 36 or 48 scores higher on the previous side. This
                // gives indices 24–29 in table order.
                if (scores[bestSide].Length == 3)
                {
                    op = bestSide + 2;
                    if (op > 3)
                    {
                        op -= 4;
                    }
                    int previousSide = (bestSide != 0) ? (bestSide - 1) : 3;
                    if (sizeIndex == 0)
                    {
                        sizeIndex = (scores[previousSide][0] > scores[previousSide][1]) ? 0x18 : 0x19;
                    }
                    else if (sizeIndex == 1)
                    {
                        sizeIndex = (scores[previousSide][2] > scores[previousSide][3]) ? 0x1a : 0x1b;
                    }
                    else if (sizeIndex == 2)
                    {
                        sizeIndex = (scores[previousSide][3] > scores[previousSide][4]) ? 0x1c : 0x1d;
                    }
                }
                else
                {
                    // Best match on a width list: widths 18, 32, 26 and 48 each fit only one
                    // rectangle. Width 36 is settled by which of heights 12 and 16 scores higher
                    // on the next side.
                    op = bestSide + 3;
                    if (op > 3)
                    {
                        op -= 4;
                    }
                    int nextSide = (bestSide != 3) ? (bestSide + 1) : 0;
                    if (sizeIndex == 0)
                    {
                        sizeIndex = 0x18;
                    }
                    else if (sizeIndex == 1)
                    {
                        sizeIndex = 0x19;
                    }
                    else if (sizeIndex == 2)
                    {
                        sizeIndex = 0x1a;
                    }
                    else if (sizeIndex == 3)
                    {
                        sizeIndex = (scores[nextSide][1] > scores[nextSide][2]) ? 0x1b : 0x1c;
                    }
                    else if (sizeIndex == 4)
                    {
                        sizeIndex = 0x1d;
                    }
                }
                // Only 8×18 and 12×26 fit in one region across; the other rectangles use two.
                // Every rectangle uses one region down.
                switch (sizeIndex)
                {
                    case 0x18:
                    case 0x1a:
                        horizontalRegions = 1;
                        break;

                    default:
                        horizontalRegions = 2;
                        break;
                }

                verticalRegions = 1;
            }
            int symbolColumns = 0;
            int symbolRows = 0;

            switch (sizeIndex)
            {
                case 0x18:
                    symbolRows = 8;
                    symbolColumns = 0x12;
                    break;

                case 0x19:
                    symbolRows = 8;
                    symbolColumns = 0x20;
                    break;

                case 0x1a:
                    symbolRows = 12;
                    symbolColumns = 0x1a;
                    break;

                case 0x1b:
                    symbolRows = 12;
                    symbolColumns = 0x24;
                    break;

                case 0x1c:
                    symbolRows = 0x10;
                    symbolColumns = 0x24;
                    break;

                case 0x1d:
                    symbolRows = 0x10;
                    symbolColumns = 0x30;
                    break;

                default:
                    symbolColumns = squareSizes[sizeIndex];
                    symbolRows = squareSizes[sizeIndex];
                    break;
            }
            // Corners are reordered so that index 0 is corner op and the rest follow modulo 4.
            double[] x = new double[4];
            double[] y = new double[4];
            for (int n = 0; n < 4; n++)
            {
                int corner = op + n;
                if (corner > 3)
                {
                    corner -= 4;
                }
                x[n] = oo.pd[corner];
                y[n] = oo.pe[corner];
            }
            F06[][] grid = new F06[horizontalRegions + 1][];
            for (int g = 0; g < (horizontalRegions + 1); g++)
            {
                grid[g] = new F06[verticalRegions + 1];
            }
            // Averages one module's x step along side 0→3 (divided by columns) and side 3→2
            // (divided by rows); y does the same along sides 0→1 and 1→2. Every grid point is
            // moved by this pair.
            double halfModuleX = (((x[3] - x[0]) / ((double)symbolColumns)) + ((x[2] - x[3]) / ((double)symbolRows))) / 2.0;
            double halfModuleY = (((y[1] - y[0]) / ((double)symbolRows)) + ((y[2] - y[1]) / ((double)symbolColumns))) / 2.0;
            // Grid points are intersections of lines that divide opposite sides evenly. For each
            // row fraction, a line joins sides 0→1 and 3→2; for each column fraction, a line joins
            // sides 0→3 and 1→2. The closed-form two-line intersection follows, and parallel lines
            // give a zero denominator and a non-finite point.
            for (int row = 0; row <= verticalRegions; row++)
            {
                double lineStartX = x[0] + (((x[1] - x[0]) * row) / verticalRegions);
                double lineStartY = y[0] + (((y[1] - y[0]) * row) / verticalRegions);
                double lineEndX = x[3] + (((x[2] - x[3]) * row) / verticalRegions);
                double lineEndY = y[3] + (((y[2] - y[3]) * row) / verticalRegions);
                for (int col = 0; col <= horizontalRegions; col++)
                {
                    double crossStartX = x[0] + (((x[3] - x[0]) * col) / horizontalRegions);
                    double crossStartY = y[0] + (((y[3] - y[0]) * col) / horizontalRegions);
                    double crossEndX = x[1] + (((x[2] - x[1]) * col) / horizontalRegions);
                    double crossEndY = y[1] + (((y[2] - y[1]) * col) / horizontalRegions);
                    double numeratorX = (((lineEndX - lineStartX) * (((crossStartX * crossEndY) - (crossEndX * crossStartY)))) - ((crossEndX - crossStartX) * ((lineStartX * lineEndY) - (lineEndX * lineStartY))));
                    double numeratorY = (((crossStartY - crossEndY) * ((lineStartX * lineEndY) - (lineEndX * lineStartY))) - ((lineStartY - lineEndY) * ((crossStartX * crossEndY) - (crossEndX * crossStartY))));
                    double denominator = (((lineStartX - lineEndX) * (crossStartY - crossEndY)) - ((lineStartY - lineEndY) * (crossStartX - crossEndX)));
                    grid[col][row] = new F06((numeratorX / denominator) + halfModuleX, (numeratorY / denominator) + halfModuleY);
                }
            }
            ok = new E02[horizontalRegions][];
            for (int r = 0; r < ok.Length; r++)
            {
                ok[r] = new E02[verticalRegions];
            }
            for (int row = 0; row < verticalRegions; row++)
            {
                for (int col = 0; col < horizontalRegions; col++)
                {
                    // Each region receives its grid points in the order (col, row), (col, row +
                    // 1), (col + 1, row + 1), (col + 1, row), which is the index order ou uses
                    // when sharing points.
                    F06[] corners = new F06[4];
                    corners[0] = grid[col][row];
                    corners[1] = grid[col][row + 1];
                    corners[2] = grid[col + 1][row + 1];
                    corners[3] = grid[col + 1][row];
                    ok[col][row] = new E02(this, corners, horizontalRegions, verticalRegions, col, row);
                }
            }
            return sizeIndex;
        }

    }
}
