/*
 * Builds a stacked two-dimensional bar matrix for a data codeword sequence and merges it with the
 * bar matrix of a linear barcode selected by LinearType. translate2D drives the flow.
 * encodeRightGuardBarMatrix(int[]) picks the smallest version in the column group from getVerGroup
 * whose capacity C00.hx accepts. It then converts those bits to base 928 through C06, lays the
 * codewords and error correction codewords into a rows-by-columns matrix, and expands each row
 * into bar and space elements using row address patterns and cluster-dependent patterns from E03.
 * The linear part comes from the object returned by createBarcode, and C08 joins the two matrices.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
    using GALDALIA.EvbeVexGeneratorTrial.Native;
    using GALDALIA.EvbeVexGeneratorTrial.Resources;
    using GALDALIA.EvbeVexGeneratorTrial.Supports;
    internal class C05 : C02
    {
        #region  public constant value
        /// <summary>
        /// Version indices into every per-version table below; the name gives columns and rows, so
        /// VERSION_3X04 = 7 selects allVerDim[7] = {3, 4}.
        /// </summary>
        public const int VERSION_2X05 = 0;
        public const int VERSION_2X06 = 1;
        public const int VERSION_2X07 = 2;
        public const int VERSION_2X08 = 3;
        public const int VERSION_2X09 = 4;
        public const int VERSION_2X10 = 5;
        public const int VERSION_2X12 = 6;
        public const int VERSION_3X04 = 7;
        public const int VERSION_3X05 = 8;
        public const int VERSION_3X06 = 9;
        public const int VERSION_3X07 = 10;
        public const int VERSION_3X08 = 11;
        public const int VERSION_4X03 = 12;
        public const int VERSION_4X04 = 13;
        public const int VERSION_4X05 = 14;
        public const int VERSION_4X06 = 15;
        public const int VERSION_4X07 = 16;
        /// <summary>
        /// One past the last version; encodeRightGuardBarMatrix starts ver here and changes it only
        /// once a version fits.
        /// </summary>
        public const int VERSION_MAX = 17;
        #endregion
        private const int MIN_BITMAP_WIDTH = 8;

        // column - row pair for each version
        private static int[][] allVerDim = {
                new int[]{2, 5},
                new int[]{2, 6},
                new int[]{2, 7},
                new int[]{2, 8},
                new int[]{2, 9},
                new int[]{2, 10},
                new int[]{2, 12},
                new int[]{3, 4},
                new int[]{3, 5},
                new int[]{3, 6},
                new int[]{3, 7},
                new int[]{3, 8},
                new int[]{4, 3},
                new int[]{4, 4},
                new int[]{4, 5},
                new int[]{4, 6},
                new int[]{4, 7}
        };

        private static int[] numModeReq = { 10, 12, 14, 16, 18, 20, 24, 12, 15, 18, 21, 24, 12, 16, 20, 24, 28 };

        private static int[] charModeReq = { 6, 8, 9, 11, 12, 14, 17, 8, 10, 12, 14, 17, 8, 11, 14, 17, 20 };

        // data capacity for each version
        private static int[] numModeMaxLen = { 59, 78, 88, 108, 118, 138, 167, 78, 98, 118, 138, 167, 78, 108, 138, 167, 197 };

        // first left row address pattern for each version
        private static int[] start111 = { 39, 1, 32, 8, 14, 43, 20, 11, 1, 5, 15, 21, 40, 43, 46, 34, 29 };

        private static byte BASE_928 = 32;

        // first right row address pattern for each version
        private static int[] end111 = { 19, 33, 12, 40, 46, 23, 52, 23, 13, 17, 27, 33, 52, 3, 6, 46, 41 };

        // first center row address pattern for each version
        private static int[] charStart111 = { 0, 0, 0, 0, 0, 0, 0, 43, 33, 37, 47, 1, 20, 23, 26, 14, 9 };

        // bar and space widths of the left and right row address patterns
        private static int[] barPatternInBase11 = { 221311, 311311, 312211, 222211, 213211, 214111, 223111, 313111, 322111, 412111, 421111, 331111, 241111, 232111, 231211, 321211, 411211, 411121, 411112, 321112, 312112, 311212, 311221, 311131, 311122, 311113, 221113, 221122, 221131, 221221, 222121, 312121, 321121, 231121, 231112, 222112, 213112, 212212, 212221, 212131, 212122, 212113, 211213, 211123, 211132, 211141, 211231, 211222, 211312, 211321, 211411, 212311 };

        // bar and space widths of the center row address patterns
        private static int[] charBarPatternInBase11 = { 112231, 121231, 122131, 131131, 131221, 132121, 141121, 141211, 142111, 133111, 132211, 131311, 122311, 123211, 124111, 115111, 114211, 114121, 123121, 123112, 122212, 122221, 121321, 121411, 112411, 113311, 113221, 113212, 113122, 122122, 131122, 131113, 122113, 113113, 112213, 112222, 112312, 112321, 111421, 111331, 111322, 111232, 111223, 111133, 111124, 111214, 112114, 121114, 121123, 121132, 112132, 112141 };


        /// <summary>
        /// Sets the capability flags and version fields inherited from C02; check digits are
        /// enabled and the ECI-related flags are set to EcbMode.
        /// </summary>
        public C05()
        {
            moduleCheckValue = 201;
            hasNonNumericData = false;
            hasECIMultiModeEncoding = A00.EcbMode;
            hasEncodingInformingCharacter = A00.EcbMode;
            hasCheckDigit = A00.EnableMode;
            hasECIEncoding = A00.EcbMode;
            uclVersion = 0;
            customizedVersion = 0;
        }

        /// <summary>
        /// Check characters come from the linear barcode created for LinearType; if createBarcode
        /// yields null, the sequence is returned unchanged.
        /// </summary>
        public sealed override int[] appendCheckSum(int[] codewordSeq)
        {
            A00 tmpPDF417 = createBarcode(LinearType);
            if (tmpPDF417 == null)
            {
                return codewordSeq;
            }
            return tmpPDF417.appendCheckSum(codewordSeq);
        }

        /// <summary>
        /// Returns null if either the stacked part or the linear part is null or has no rows or
        /// columns; otherwise C08 merges them with the stacked matrix first.
        /// </summary>
        public C04[][] translate2D(int[] codewordSeq)
        {
            C04[][] barMatrix1 = encodeRightGuardBarMatrix(codewordSeq);
            if (barMatrix1 == null || barMatrix1.Length <= 0 || barMatrix1[0].Length <= 0)
            {
                return null;
            }

            C04[][] barMatrix2 = encodeCodewordsToBarMatrix(LinearType, codewordSeq);
            if (barMatrix2 == null || barMatrix2.Length <= 0 || barMatrix2[0].Length <= 0)
            {
                return null;
            }
            float barMatrix2Width = 0;
            for (int k = 0; k < barMatrix2[0].Length; k++)
            {
                barMatrix2Width += barMatrix2[0][k].getModuleWidth();
            }

            // merge both bar matrices
            return encodeRightGuardBarMatrix(barMatrix1, barMatrix2);
        }

        /// <summary>
        /// Returns one row of C04 elements per codeword matrix row, or null when no version fits,
        /// the group is 0, or the matrix cannot be built.
        /// </summary>
        private C04[][] encodeRightGuardBarMatrix(int[] dataSeq)
        {
            byte[] binaryArray = null;
            int ver = VERSION_MAX;
            int verGroup = getVerGroup(LinearType);
            // A group of 0 means the linear type gets no stacked part here.
            if (verGroup == 0)
            {
                return null;
            }

            // Groups map to version ranges by column count: group 3 to versions 7-11 (three
            // columns), group 4 to 12-16 (four columns), and any other nonzero group to 0-6 (two
            // columns).
            int startVer = 0;
            int endVer = 6;
            if (verGroup == 3)
            {
                startVer = 7;
                endVer = 11;
            }
            else if (verGroup == 4)
            {
                startVer = VERSION_4X03;
                endVer = 16;
            }
            // Within a group the capacities in numModeMaxLen rise, so the first version for which
            // C00.hx returns non-null is the smallest that fits; group 3 tries limits 78, 98, 118,
            // 138, 167 in that order.
            for (int i = startVer; i <= endVer; i++)
            {
                binaryArray = C00.hx(dataSeq, numModeMaxLen[i]);
                if (binaryArray != null)
                {
                    ver = i;
                    break;
                }
            }
            if (binaryArray == null)
            {
                return null;
            }
            int[] base928Data = C06.base928RadixConversion(binaryArray);
            int nCol = allVerDim[ver][0];
            int nRow = allVerDim[ver][1];
            int[][] codeword = C06.generateCodewordMatrix(base928Data, nRow, nCol, ver);
            if (codeword == null)
            {
                return null;
            }
            // Every row gets the same element count, fixed by the column count through getI.
            int localI = getI(nCol);
            if (localI == -1)
            {
                return null;
            }
            C04[][] barMatrix = new C04[nRow][];
            for (int i = 0; i < nRow; i++)
            {
                barMatrix[i] = new C04[localI];
                for (int j = 0; j < localI; j++)
                {
                    barMatrix[i][j] = new C04();
                }
            }

            // beginindex is the next free element in the current row and is reset to 0 after each
            // row.
            int beginindex = 0;
            for (int j = 0; j < codeword.Length; j++)
            {
                // Row address patterns rotate through the 52-entry tables: the per-version start
                // is 1-based, and each row advances one with wraparound; version 0 starts at index
                // 38, so row 13 uses 51 and row 14 uses 0.
                int startCWSeq = (start111[ver] - 1 + j) % 52;
                int[] startStr;

                // Three-column versions have no left row address pattern, which is why getI gives
                // them 37 elements instead of 43.
                if (nCol != 3)
                {
                    startStr = intToByteArray(barPatternInBase11[startCWSeq]);
                    beginindex = flushToBarMatrix(barMatrix[j], beginindex, startStr, false);
                }

                for (int k = 0; k < codeword[j].Length; k++)
                {
                    // A center row address pattern goes before the second-to-last codeword: before
                    // column 1 with three columns and before column 2 with four. With two columns
                    // that position is k = 0, so no center pattern is drawn.
                    if (k == codeword[j].Length - 2 && k != 0)
                    {
                        int centerCWSeq = (charStart111[ver] - 1 + j) % 52;

                        int[] charStr = intToByteArray(charBarPatternInBase11[centerCWSeq]);
                        beginindex = flushToBarMatrix(barMatrix[j], beginindex, charStr, false);

                    }

                    // startCWSeq is computed even for three-column versions because its remainder
                    // mod 3 selects the cluster passed to E03.EncodeChar (0, 3 or 6). The cluster
                    // therefore changes from row to row.
                    if (startCWSeq % 3 == 0)
                    {
                        beginindex = flushToBarMatrix(barMatrix[j], beginindex, longToByteArray(E03.EncodeChar(0, codeword[j][k])), false);
                    }
                    else if (startCWSeq % 3 == 1)
                    {
                        beginindex = flushToBarMatrix(barMatrix[j], beginindex, longToByteArray(E03.EncodeChar(3, codeword[j][k])), false);
                    }
                    else
                    {
                        beginindex = flushToBarMatrix(barMatrix[j], beginindex, longToByteArray(E03.EncodeChar(6, codeword[j][k])), false);
                    }
                }

                // The right row address pattern has its own per-version start in end111 and
                // advances one per row like the left one.
                int endCWSeq = (end111[ver] - 1 + j) % 52;
                var endStr = intToByteArray(barPatternInBase11[endCWSeq]);
                beginindex = flushToBarMatrix(barMatrix[j], beginindex, endStr, false);

                var barMatrixj = barMatrix[j];
                int count = beginindex;
                // A single element of width 1 closes every row; flushToBarMatrix gives it type 0
                // because it is the first element of that call.
                int[] codeRight = { 1 };
                beginindex = flushToBarMatrix(barMatrixj, count, codeRight, true);
                beginindex = 0;
            }
            return barMatrix;
        }

        private C04[][] encodeCodewordsToBarMatrix(int linearType, int[] codewordSeq)
        {
            A00 tmpPDF417 = createBarcode(linearType);
            if (tmpPDF417 == null)
            {
                return null;
            }
            else
            {
                return tmpPDF417.encodeCodewordsToBarMatrix(codewordSeq);
            }
        }

        /// <summary>
        /// The stacked matrix is passed first and the linear matrix second to a C08 built with
        /// LinearType and 0.
        /// </summary>
        private C04[][] encodeRightGuardBarMatrix(C04[][] barMatrixRef, C04[][] barMatrix2Ref)
        {
            C08 tmpMatrix = new C08(LinearType, 0);
            return tmpMatrix.LinearWithCheckDigit(barMatrixRef, barMatrix2Ref);
        }

        /// <summary>
        /// Elements per row for a column count: each codeword has 8 elements, each row address
        /// pattern 6 and the end element 1. Two columns give 6+2*8+6+1 = 29, three give 3*8+6+6+1 =
        /// 37 (no left pattern), and four give 6+4*8+6+6+1 = 51. Any other count yields -1.
        /// </summary>
        private int getI(int dmatrixWidth)
        {
            int localI;
            if (dmatrixWidth == 2)
            {
                localI = 29;
            }
            else if (dmatrixWidth == 3)
            {
                localI = 37;
            }
            else if (dmatrixWidth == 4)
            {
                localI = 51;
            }
            else
            {
                return -1;
            }
            return localI;
        }


        /// <summary>
        /// Splits a six-digit pattern value into its decimal digits, most significant first, each
        /// being a module width; 221311 gives {2,2,1,3,1,1}, ten modules in all.
        /// </summary>
        private int[] intToByteArray(int intDig)
        {
            int[] numberBytes = new int[6];
            int i;
            int internalIntDigit = intDig;
            for (i = 0; i < 6; i++)
            {
                numberBytes[5 - i] = internalIntDigit % 10;
                internalIntDigit = (int)internalIntDigit / 10;
            }
            return numberBytes;
        }


        /// <summary>
        /// Does the same for the eight-digit value from E03.EncodeChar; a value with fewer than
        /// eight digits gets leading zeros.
        /// </summary>
        private int[] longToByteArray(long longDig)
        {
            int[] numberBytes = new int[8];
            int i;
            long internalLongDigit = longDig;
            for (i = 0; i < 8; i++)
            {
                numberBytes[8 - 1 - i] = (int)(internalLongDigit % 10);
                internalLongDigit = (long)(internalLongDigit / 10);
            }
            return numberBytes;
        }


        /// <summary>
        /// Writes one element per width from beginindexLocal on, alternating types 0 and 1 from 0
        /// at every call, and returns the index after the last one written. The row array must have
        /// room, or indexing throws IndexOutOfRangeException.
        /// </summary>
        private int flushToBarMatrix(C04[] barMatrixLocalRef, int beginindexLocal, int[] charStr, bool bRightGuard)
        {
            int beginindex, i;
            for (beginindex = beginindexLocal, i = 0; i < charStr.Length; i++)
            {
                if ((i % 2) == 0)
                {
                    barMatrixLocalRef[beginindex].setType(0);
                }
                else
                {
                    barMatrixLocalRef[beginindex].setType(1);
                }
                barMatrixLocalRef[beginindex].setModuleWidth(charStr[i]);
                // Every element gets height 1/CCXtoYRatio and no interval flag.
                barMatrixLocalRef[beginindex].setModuleHeight((float)1 / CCXtoYRatio);
                barMatrixLocalRef[beginindex].setInterval(false);
                beginindex++;
            }
            return beginindex;
        }
    }


}
