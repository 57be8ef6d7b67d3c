/*
 * Encodes a single-row symbology whose input may carry marker values in two ranges,
 * FirstAiMarker..LastAiMarker and FirstVariableAiMarker..LastVariableAiMarker, plus an Fnc1 value.
 * The markers are dropped before codeword conversion, checksum calculation and bar translation.
 * convertToHRI instead turns each marker into parentheses around the values that follow it. Fnc1
 * is replaced by its codeword value 102 when the checksum is computed and when bars are built, and
 * encodeCodewordsToBarMatrix wraps the one row from translate into a one-row matrix.
 */
using GALDALIA;
using System;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using System.Windows;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    using GALDALIA.EvbeVexGeneratorTrial.Supports;

    internal class Gs1128Symbology : F00
    {
        private const int FirstAiMarker = 1704194;

        private const int LastAiMarker = 1704199;

        private const int FirstVariableAiMarker = 1704210;

        private const int LastVariableAiMarker = 1704215;

        private const int Fnc1 = 1704224;

        private const int Fnc1Value = 102;

        private const int ChecksumModulus = 103;

        public Gs1128Symbology()
        {
            ej = 26;
            ez = A00.ei;
        }

        public override int[] validate(int[] srcValSeq)
        {
            int[] values = GALDALIA.EvbeVexGeneratorTrial.Supports.A01.filterFunctionCharacter(srcValSeq);
            return values;
        }

        public override int[] convertCodeword(GALDALIA.EvbeVexGeneratorTrial.Supports.A01 userInput)
        {
            int[] values = userInput.getValidMsgValSeq(true);
            int[] filtered = new int[values.Length];
            int count = 0;
            // Markers in either range are skipped. Every other value, Fnc1 included, is copied in
            // order, and the trimmed array goes to F04.ams.
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] < FirstAiMarker || values[i] > LastAiMarker)
                {
                    if (values[i] < FirstVariableAiMarker || values[i] > LastVariableAiMarker)
                    {
                        if (values[i] == Fnc1)
                        {
                            filtered[count++] = Fnc1;
                        }
                        else
                        {
                            filtered[count++] = values[i];
                        }
                    }
                }
            }

            values = new int[count];
            System.Array.Copy(filtered, 0, values, 0, count);
            return F04.ams(values, true);
        }

        public sealed override int[] appendCheckSum(int[] codewordSeq)
        {
            int[] filtered = new int[codewordSeq.Length];
            int count = 0;
            int i;
            // Uses the same marker filtering as convertCodeword, but maps Fnc1 to Fnc1Value so
            // that it weighs in as codeword 102.
            for (i = 0; i < codewordSeq.Length; i++)
            {
                if (codewordSeq[i] < FirstAiMarker || codewordSeq[i] > LastAiMarker)
                {
                    if (codewordSeq[i] < FirstVariableAiMarker || codewordSeq[i] > LastVariableAiMarker)
                    {
                        if (codewordSeq[i] == Fnc1)
                        {
                            filtered[count++] = Fnc1Value;
                        }
                        else
                        {
                            filtered[count++] = codewordSeq[i];
                        }
                    }
                }
            }

            // The start term is codewordSeq[0] with weight 1, and each later filtered value is
            // weighted by its position. Example: filtered values 104, 33, 34 give 104 + 1*33 +
            // 2*34 = 205, and 205 % 103 = 102.
            int checksum = codewordSeq[0];
            for (int j = 1; j < count; j++)
            {
                checksum += j * filtered[j];
            }

            checksum %= ChecksumModulus;
            return GALDALIA.EvbeVexGeneratorTrial.Supports.F07.appendChecksum(codewordSeq, checksum);
        }

        public override GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] translate(int[] codewordSeq)
        {
            int[] filtered = new int[codewordSeq.Length];
            int count = 0;
            int i;
            for (i = 0; i < codewordSeq.Length; i++)
            {
                if (codewordSeq[i] < FirstAiMarker || codewordSeq[i] > LastAiMarker)
                {
                    if (codewordSeq[i] < FirstVariableAiMarker || codewordSeq[i] > LastVariableAiMarker)
                    {
                        filtered[count++] = codewordSeq[i] == Fnc1 ? Fnc1Value : codewordSeq[i];
                    }
                }
            }

            // The size comes from countElements over the whole filtered array. Each slot is filled
            // with a new C04 before kw writes patterns into it.
            GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] bars = new GALDALIA.EvbeVexGeneratorTrial.Supports.C04[countElements(filtered)];
            int j;
            for (j = 0; j < bars.Length; j++)
            {
                bars[j] = new GALDALIA.EvbeVexGeneratorTrial.Supports.C04();
            }

            int position = 0;
            // The first filtered value selects the start pattern: 103 places kr, 104 places ks and
            // 105 places kt. Any other first value places no start pattern, and drawing begins
            // with the next value.
            if (filtered[0] == 103)
            {
                position = kw(bars, position, F00.kr, false);
            }
            else if (filtered[0] == 104)
            {
                position = kw(bars, position, F00.ks, false);
            }
            else if (filtered[0] == 105)
            {
                position = kw(bars, position, F00.kt, false);
            }

            // Every value after the first indexes F00.kv directly, so each must be a valid index
            // into that table. The closing ku pattern is then placed with the last flag set.
            for (int k = 1; k < count; k++)
            {
                position = kw(bars, position, F00.kv[filtered[k]], false);
            }

            kw(bars, position, F00.ku, true);
            return bars;
        }

        public override GALDALIA.EvbeVexGeneratorTrial.Supports.C04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] row = translate(codewordSeq);
            // A null row is passed on as null instead of a matrix.
            if (row == null)
            {
                return null;
            }

            GALDALIA.EvbeVexGeneratorTrial.Supports.C04[][] matrix = new GALDALIA.EvbeVexGeneratorTrial.Supports.C04[1][];
            matrix[0] = row;
            return matrix;
        }

        private int countElements(int[] codewords)
        {
            // Counts one group of F00.e elements per codeword, plus the length of the ku pattern.
            return codewords.Length * F00.e + F00.ku.Length;
        }

        public override GALDALIA.EvbeVexGeneratorTrial.Supports.C05[] convertToHRI(int[] srcMsgSeqVal, bool hasChecksum)
        {
            int count = 0;
            int i;
            // Fnc1 values are counted first so that the copy below can be sized exactly. They
            // never appear in the human-readable text.
            for (i = 0; i < srcMsgSeqVal.Length; i++)
            {
                if (srcMsgSeqVal[i] == Fnc1)
                {
                    count++;
                }
            }

            int[] values = new int[srcMsgSeqVal.Length - count];
            count = 0;
            int j;
            for (j = 0; j < srcMsgSeqVal.Length; j++)
            {
                if (srcMsgSeqVal[j] != Fnc1)
                {
                    values[count++] = srcMsgSeqVal[j];
                }
            }

            GALDALIA.EvbeVexGeneratorTrial.Supports.C05[] hri = new GALDALIA.EvbeVexGeneratorTrial.Supports.C05[1];
            int markerCount = 0;
            int k;
            for (k = 0; k < values.Length; k++)
            {
                if ((values[k] >= FirstAiMarker && values[k] <= LastAiMarker) || (values[k] >= FirstVariableAiMarker && values[k] <= LastVariableAiMarker))
                {
                    markerCount++;
                }
            }

            int textPos = 0;
            // Each marker is replaced by '(' and ')' around the values after it, a net gain of one
            // slot per marker, hence values.Length + markerCount.
            int[] text = new int[values.Length + markerCount];
            for (int l = 0; l < values.Length; l++)
            {
                if ((values[l] >= FirstAiMarker && values[l] <= LastAiMarker) || (values[l] >= FirstVariableAiMarker && values[l] <= LastVariableAiMarker))
                {
                    text[textPos++] = '(';
                    int aiLength = 2;
                    // Markers at offsets 0 to 5 from the start of either range take 2 to 7
                    // following values. Example: FirstAiMarker followed by '1','0','A' becomes
                    // (10)A. Each marker needs at least that many values after it, or indexing
                    // runs past the array.
                    switch (values[l])
                    {
                        case FirstAiMarker:
                            aiLength = 2;
                            break;

                        case FirstAiMarker + 1:
                            aiLength = 3;
                            break;

                        case FirstAiMarker + 2:
                            aiLength = 4;
                            break;

                        case FirstAiMarker + 3:
                            aiLength = 5;
                            break;

                        case FirstAiMarker + 4:
                            aiLength = 6;
                            break;

                        case LastAiMarker:
                            aiLength = 7;
                            break;

                        case FirstVariableAiMarker:
                            aiLength = 2;
                            break;

                        case FirstVariableAiMarker + 1:
                            aiLength = 3;
                            break;

                        case FirstVariableAiMarker + 2:
                            aiLength = 4;
                            break;

                        case FirstVariableAiMarker + 3:
                            aiLength = 5;
                            break;

                        case FirstVariableAiMarker + 4:
                            aiLength = 6;
                            break;

                        case LastVariableAiMarker:
                            aiLength = 7;
                            break;
                    }

                    for (int m = 0; m < aiLength; m++)
                    {
                        text[textPos++] = values[l + m + 1];
                    }

                    text[textPos++] = ')';
                    // Skips the values just copied inside the parentheses, so the next iteration
                    // starts after the group.
                    l += aiLength;
                }
                else
                {
                    text[textPos++] = values[l];
                }
            }

            hri[0] = new GALDALIA.EvbeVexGeneratorTrial.Supports.C05();
            hri[0].textStr = GALDALIA.EvbeVexGeneratorTrial.Supports.F07.convertToString(text);
            hri[0].distanceY = ex;
            return hri;
        }
    }
}
