/*
 * Turns bits into codewords and lays codewords out in a matrix with check words. conversion packs
 * the bits into bytes and prefixes two fixed codewords. Base928 turns each group of six bytes into
 * five base-900 values. generateCodewordMatrix pads with 900s, computes check words modulo 929,
 * and fills the matrix backwards. Read forwards, the rows give data, then padding, then check
 * words.
 */
using System;
using System.Collections;
using GALDALIA.EvbeVexGeneratorTrial.Native;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
	internal class C09
    {
		/// <summary>
		/// Modulus of the check-word arithmetic; results fall in 0..928.
		/// </summary>
		private static int DIM = 929;

		public C09()
		{
		}

        /// <summary>
        /// Convert data into code words.
        /// </summary>
        public static int[] conversion(
            byte[] bStr) //bit data
        {
            int i,j,n;

            //Bytes to Codeword Convert
            int[] word = new int[bStr.Length / 8 + ((bStr.Length % 8 == 0)? 0:1)];
            // Eight bits per byte, most significant first, with any final partial byte zero-filled
            // on the right; e.g. 10 bits give 2 bytes, the second holding bits 8 and 9 then six
            // zeros.
            for (i = 0; i < word.Length; i++) {

                word[i] = 0;
                for (j = 0; j < 8; j++) {
                    word[i] = word[i] << 1;
                    if (i*8+j < bStr.Length) word[i] = word[i] + bStr[i*8+j];
                }
            }

            int[] subWord = Base928(word,word.Length);

            ArrayList placeValues = new ArrayList();
            placeValues.Add(920);
            // 924 when the byte count is a multiple of six, else 901; e.g. 12 bytes give 924 and 8
            // give 901.
            placeValues.Add((word.Length % 6 == 0)? 924 : 901);

            for (n = 0; n < subWord[0]; n++) {
                placeValues.Add(subWord[n+1]);
            }

            int[] retWord = new int[placeValues.Count];

            for (i = 0; i < retWord.Length; i++) {
                retWord[i] = (int)placeValues[i];
            }

			return retWord;
        }


        //4.5.2 Sub-mode "Base 928"
        private static int[] Base928(int[] word,int wordLen) {
            // Slot 0 holds the count of values that follow.
            int[] placeValues = new int[wordLen + 1];

            int sets = wordLen / 6; // number of full sets of 6 bytes
            int setRem = wordLen % 6;
            int place = 0;

            for (int i = 0; i < sets; i++) {
                E01 t = new E01();

                // Six bytes form one 48-bit number with the first byte most significant; 2^48 is
                // below 900^5, so five base-900 digits always hold it, written highest first.
                for (int j = 0; j < 6; j++) {
                    t = E01.mul(t, new E01(256L));
                    t = E01.add(t, new E01((long)word[i * 6 + j]));
                }

                // t is the 48 bit number above
                // represent it base 928

                int[] quo = new int[5];

                for (int j = 0; j < 5; j++) {
                    quo[j] = E01.mod(t, 900);
                    t = E01.div(t, 900);
                }

                for (int j = 0; j < 5; j++) {
                    placeValues[++place] = quo[4 - j];
                }
            }

            // Leftover bytes pass through one per codeword; e.g. 8 bytes give 5 + 2 = 7 values.
            for (int i = 0; i < setRem; i++) {
                placeValues[++place] = word[wordLen - setRem + i];
            }


            placeValues[0] = place;
            return placeValues;
        }

        public static int[][] generateCodewordMatrix(
            int[] codewordSeq,
            int nRow,
            int nCol,
            int ver) {
            int[] concatDTWCSeq = Padding(codewordSeq,nRow,nCol,ver);
            int[] ECWord = GenerateECWord(concatDTWCSeq,ver);

            int i = 0;
			int j = 0;
            int[][] cMatrixSeq = new int[nRow][];
            for (int row = 0; row < nRow; row++) {
                cMatrixSeq[row] = new int[nCol];
            }

            // Example: a 2 x 3 matrix with two check words and data a, b, c. Padding gives 900, c,
            // b, a, and the rows become a, b, c and 900, EC1, EC0.
            for (int row = 0; row < nRow; row++) {
                for (int col = 0; col < nCol; col++) {
                    if (i < Native.E06.NUM_ERR_CODE[ver]) {
                        cMatrixSeq[nRow - 1 - row][nCol - 1 - col] = ECWord[i++];
                    } else {
                        if (j < concatDTWCSeq.Length) {
                            cMatrixSeq[nRow - 1 - row][nCol - 1 - col] = concatDTWCSeq[j++];
                        }
                    }
                }
            }

            return cMatrixSeq;
        }

        /*
         * Return Value(int[] ) = TKCW(ValueSequence)
         * from CW It is the padding to code word structure.
         */
        private static int[] Padding(
            int[] codewordSeq,
            int nRow,
            int nCol,
            int ver) {
            // A negative length, from more data than the free cells, makes the allocation throw.
            int paddingLen =
                nRow * nCol - Native.E06.NUM_ERR_CODE[ver] - codewordSeq.Length;

            int[] retCodewordSeq = new int[codewordSeq.Length + paddingLen];

            //padding is "900" fixed
            for (int i = 0; i < paddingLen; i++) {
                retCodewordSeq[i] = 900;
            }

            for (int i = paddingLen; i < retCodewordSeq.Length; i++) {
                retCodewordSeq[i] = codewordSeq[codewordSeq.Length - 1 - (i -
                    paddingLen)];
            }

            return retCodewordSeq;
        }

        /// <summary>
        /// Feeds codewords last to first into a shift register, adding each one to the top word and
        /// subtracting that sum times the coefficients mod 929. Non-zero results end up negated.
        /// Returns null if no coefficient table has numErrCode entries.
        /// </summary>
        private static int[] GenerateECWord(
            int[] codeWord,
            int ver) {
            int numErrCode = Native.E06.NUM_ERR_CODE[ver];

            int[] ecConst = null;
            for (int i = 0; i < Native.E06.ERROR_COEFFICIENT.Length; i++) {
                if (numErrCode == Native.E06.ERROR_COEFFICIENT[i].Length) {
                    ecConst = Native.E06.ERROR_COEFFICIENT[i];
                    break;
                }
            }

            if (ecConst == null)
                return null;
				
            int[] ECWord = new int[numErrCode];
            for (int x = 0; x < ECWord.Length; x++) {
                ECWord[x] = 0;
            }

            for (int i = 0; i < codeWord.Length; i++) {
                int tarWord =
                    (codeWord[codeWord.Length - 1 - i] + ECWord[numErrCode - 1]) %
                    DIM;

                for (int j = 0; j < ECWord.Length - 1; j++) {
                    int t =
                        DIM
                        - (tarWord * ecConst[ECWord.Length - 1 - j]) % DIM;

                    ECWord[ECWord.Length - 1 - j] =
                        (ECWord[ECWord.Length - 2 - j] + t) % DIM;
                }

                ECWord[0] =
                    (DIM - tarWord * ecConst[0] % DIM) % DIM;
            }

            for (int x = 0; x < ECWord.Length; x++) {
                if (ECWord[x] != 0)
                    ECWord[x] = DIM - ECWord[x];
            }

            return ECWord;
        }

    }
}
