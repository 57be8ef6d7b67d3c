/*
 * Builds a composite symbol from a stacked MicroPDF417 part and a linear part, then hands both bar
 * matrices to C08 to lay them out together. translate2D drives the work: translateCC_A turns the
 * inherited CompositeCodewordSeq into rows of bar elements. translateCC_B asks the linear
 * symbology object chosen by LinearType for its matrix, and translateCCCplusCCB merges the two.
 * CCBVersion must be set before translate2D, because it indexes the capacity table and the size
 * and row-pattern tables used for every row.
 */
using GALDALIA.EvbeVexGeneratorTrial.Native;
using BarElement = GALDALIA.EvbeVexGeneratorTrial.Supports.C04;

namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
    /// <summary>
    /// CC-B複合シンボルのMicroPDF417部と線形バーコード部を生成する機能を提供する
    /// </summary>
    internal class C04 : C02
    {
        #region Constants
        
        //Table 244 – Symbol length calculations for all CCBs
        //CCBverMax
        private const int CCB_VER_MAX = 17;
        //BarHightMIN
        private const int BAR_HIGHT_MIN = 8;
        #endregion

        #region Private Variables

        //CCBVersion
        private int CCB_Version;

        #endregion

        #region Properties
        /// <summary>
        /// CCBのバージョン 
        /// </summary>
        public int CCBVersion
        {
            get { return CCB_Version; }
            set { CCB_Version = value; }
        }

        /// <summary>
        /// Holds the data codeword capacity per CCB version, indexed directly by CCB_Version.
        /// translateCC_A turns an entry into a bit limit, so version 0 (capacity 3) allows (3 - 1)
        /// * 8 = 16 bits.
        /// </summary>
        static int[] Data_Codeword_Max = 
        {
             3, 7, 10, 13, 18,22,
             8,14, 21,27, 33,38,43,
             6,10, 15,20,27,39,54,68,82,97,
             8,13, 20,27,34,45,63,85,106,128,150
        };

        #endregion
        
        #region Constructor
        /// <summary>
        /// コンストラクタと付属の処理を実行する
        /// </summary>
        public C04()
        {
            // LinearType picks the linear symbology that appendCheckSum and translateCC_B fetch
            // through getLinearBarcodeObject.
            LinearType = 202;
            LayerRelative = false;
            WidestBarUnit = A00.BARCODE_GRAP_UNIT_SIZE;
            MaxLengthBarUnit = A00.BARCODE_GRAP_UNIT_SIZE;
            MinBarHeight = A00.BARCODE_LOCATION_IGNORANCE;
            StandardMagnifyingRate = A00.BARCODE_GRAP_UNIT_SIZE;
            QuietZoneWidth = 0;
            QuietZoneHeight = 0;
        }
        #endregion

        #region Public functions

        /// <summary>
        /// 線形バーコード部のチェックサムをエンコードした値に付加するメソッド
        /// </summary>
        /// <param name="codewordSeq">入力バーコードsrcをエンコードした値</param>
        /// <returns>線形バーコード部のappendCheckSumの戻り値</returns>
        public sealed override int[] appendCheckSum(int[] codewordSeq)
        {
            // When no linear symbology exists for LinearType, the codewords come back unchanged.
            A00 linearSymbology = getLinearBarcodeObject(LinearType);
            if (linearSymbology == null)
                return codewordSeq;

            return linearSymbology.appendCheckSum(codewordSeq);
        }


        /// <summary>
        /// 2次元部(MicroPDF417)と線形バーコード部をそれぞれ生成し、複合シンボルとして配置する
        /// </summary>
        /// <param name="codewordSeq">線形バーコード部のエンコードした値</param>
        /// <returns>複合シンボルのバー要素の配列</returns>
        public BarElement[][] translate2D(int[] codewordSeq)
        {
            // Only the linear part comes from the argument; the stacked part reads
            // CompositeCodewordSeq, which must already hold data. If either part is null, has no
            // rows or has an empty first row, the whole result is null.
            BarElement[][] C_A_00 = translateCC_A(CompositeCodewordSeq);
            if ((C_A_00 == null) || (C_A_00.Length <= 0) || (C_A_00[0].Length <= 0))
            {
                return null;
            }

            BarElement[][] C_B_00 = translateCC_B(LinearType, codewordSeq);
            if ((C_B_00 == null) || (C_B_00.Length <= 0) || (C_B_00[0].Length <= 0))
            {
                return null;
            }

            return translateCCCplusCCB(C_A_00, C_B_00);
        }

        #endregion

        #region Private functions
        /// <summary>
        /// MicroPDF417部のエンコード処理と付属の処理を実行する
        /// </summary>
        /// <param name="codewordSeq">2次元部のエンコードした値</param>
        /// <returns>行ごとのバー要素の配列</returns>
        private BarElement[][] translateCC_A(int[] codewordSeq)
        {
            byte[] M_Structure = null;

            // A zero result from do_Micro_PDF417_Handling for this linear type stops the stacked
            // part before any table lookup.
            int Micro_PDF417_Handling = do_Micro_PDF417_Handling(LinearType);
            if (Micro_PDF417_Handling == 0)
            {
                return null;
            }

            int _2DMax = (Data_Codeword_Max[CCB_Version] - 1) * 8;

            // getBits receives the bit limit computed just above. A null return ends the build.
            M_Structure = C00.getBits(codewordSeq, _2DMax);
            if (M_Structure == null)
            {
                return null;
            }

            //***CCCのBARに変換する***
            int[] MPDF417 = C09.conversion(M_Structure);

            //CCBver numberより、幅、高さが格納された配列から、バーコード幅を取得し、確保する
            //BARCODE_COLUMN_NUM_ID
            int _wC = E04.MICROPDF417_SIZE[CCB_Version][0];
            //BARCODE_ROW_NUM_ID
            int _hC = E04.MICROPDF417_SIZE[CCB_Version][1];


            // The matrix has _hC rows of _wC data codewords, both counts read from the size table
            // for this version.
            int[][] CodewordMatrix = C09.generateCodewordMatrix(MPDF417, _hC, _wC, CCB_Version);
            if (CodewordMatrix == null)
            {
                return null;
            }


            // The per-row element count must match the patterns written below, or the row arrays
            // would be too short.
            int _wD = getSequenceWidth(_wC);
            if (_wD == -1)
            {
                return null;
            }


            //***行の数の分のバー要素数を初期化する***
            BarElement[][] bandOfCodewords = new BarElement[_hC][];
            for (int i = 0; i < _hC; i++)
            {
                //データ列の本数分のバー要素数を確保する
                bandOfCodewords[i] = new BarElement[_wD];
                for (int j = 0; j < _wD; j++)
                {
                    //バーの要素数分のインスタンスを確保する
                    bandOfCodewords[i][j] = new BarElement();
                }
            }

            int barOffset = 0;
            for (int i = 0; i < CodewordMatrix.Length; i++)
            {
                // Gives the row pattern index. The table holds a 1-based start, so the code
                // subtracts 1, adds the row number and wraps after 52. Example: a start of 50
                // gives rows 0 to 3 the indexes 49, 50, 51 and 0.
                int _RAP_LLNCR = ((E04.RAP_LEFT[CCB_Version] - 1) + i) % 52;

                int[] Load = translateCodewordRAP(E04.ENCODE_RAP_LR[_RAP_LLNCR]);

                barOffset = translateCodeword2BarPDF417(bandOfCodewords[i], barOffset, Load, false);
                for (int j = 0, n = CodewordMatrix[i].Length; j < n; j++)
                {
                    // The center pattern goes in before the second-to-last codeword, and only when
                    // a row has three or more codewords. That means index 1 for three codewords,
                    // index 2 for four, and never for two.
                    if (((j == n - 2)) && (j != 0))
                    {
                        int _RAP_Center;
                        _RAP_Center = ((E04.RAP_CENTER[CCB_Version] - 1) + i) % 52;

                        Load = translateCodewordRAP(E04.ENCODE_RAP_C[_RAP_Center]);

                        barOffset = translateCodeword2BarPDF417(bandOfCodewords[i], barOffset, Load, false);
                    }

                    // The row pattern index modulo 3 selects the first argument to EncodeChar (0,
                    // 3 or 6), so consecutive rows cycle through three values. Indexes 49, 50, 51
                    // and 0 give 3, 6, 0, 0, which shows the cycle breaking at the wrap.
                    if ((_RAP_LLNCR % 3) == 0)
                    {
                        barOffset = translateCodeword2BarPDF417(bandOfCodewords[i], barOffset, translateCodewordPDF417(E03.EncodeChar(0, CodewordMatrix[i][j])), false);
                    }
                    else if ((_RAP_LLNCR % 3) == 1)
                    {
                        barOffset = translateCodeword2BarPDF417(bandOfCodewords[i], barOffset, translateCodewordPDF417(E03.EncodeChar(3, CodewordMatrix[i][j])), false);
                    }
                    else
                    {
                        barOffset = translateCodeword2BarPDF417(bandOfCodewords[i], barOffset, translateCodewordPDF417(E03.EncodeChar(6, CodewordMatrix[i][j])), false);
                    }
                }

                // The right pattern uses its own start table but the same per-row step and wrap at
                // 52 as the left one.
                int _RAP_N = ((E04.RAP_RIGHT[CCB_Version] - 1) + i) % 52;
                Load = translateCodewordRAP(E04.ENCODE_RAP_LR[_RAP_N]);

                barOffset = translateCodeword2BarPDF417(bandOfCodewords[i], barOffset, Load, false);

                // Each row ends with one extra element of width 1. Every pattern before it has an
                // even length, so it lands on an even position and gets type 0.
                barOffset = translateCodeword2BarPDF417(bandOfCodewords[i], barOffset, new int[] { 1 }, true);

                // Each row array is filled from its own index 0.
                barOffset = 0;
            }
            return bandOfCodewords;
        }

        /// <summary>
        /// 線形バーコード部のエンコード処理と付属の処理を実行する
        /// </summary>
        /// <param name="linearType"></param>
        /// <param name="codewordSeq"></param>
        /// <returns></returns>
        private BarElement[][] translateCC_B(int linearType, int[] codewordSeq)
        {
            A00 linearSymbology = getLinearBarcodeObject(linearType);
            if (linearSymbology == null)
            {
                return null;
            }

            // F00 linear symbologies are switched to composite mode before they encode.
            if (linearSymbology is F00)
            {
                ((F00)linearSymbology).setCompositeSymbol(true);
            }

            return linearSymbology.encodeCodewordsToBarMatrix(codewordSeq);
        }


        /// <summary>
        /// 複合バーコード配置処理と付属の処理を実行する
        /// </summary>
        /// <param name="C2DMatrix"></param>
        /// <param name="CLmatrix"></param>
        private BarElement[][] translateCCCplusCCB(
                BarElement[][] C2DMatrix,
                BarElement[][] CLmatrix)
        {
            //CCBの機能を用いてバーコードの配置を行う
            C08 res = new C08(LinearType, 1);
            // C08 is built with this symbol's LinearType and the value 1, then merges the stacked
            // rows with the linear matrix.
            return res.DoComposite(
                        C2DMatrix,
                        CLmatrix);
        }

        /// <summary>
        /// 列数からバー要素数を取得する
        /// </summary>
        /// <param name="columns">データ列の数</param>
        /// <returns>バー要素数、対応しない列数の場合は-1</returns>
        private int getSequenceWidth(int columns)
        {
            // The count is the left pattern 6, plus 8 per codeword, plus a center pattern 6 with
            // three or more columns, plus the right pattern 6, plus one final element. So 2
            // columns give 6 + 16 + 6 + 1 = 29, 3 give 43 and 4 give 51. Any other count returns
            // -1 and translateCC_A gives up.
            if (columns == 2)
            {
                return 29;
            }
            if (columns == 3)
            {
                return 43;
            }
            if (columns == 4)
            {
                return 51;
            }
            return -1;
        }

        /// <summary>
        /// Splits a decimal number into six width digits, most significant first, so 312213 becomes
        /// {3,1,2,2,1,3}. Shorter numbers get leading zeros and digits above the sixth are dropped.
        /// </summary>
        private int[] translateCodewordRAP(int Number)
        {
            int[] aaa = new int[6];
            int bbb = Number;
            for (int i = 0; i < 6; i++)
            {
                aaa[6 - i - 1] = bbb % 10;
                bbb = bbb / 10;
            }
            return aaa;
        }

        /// <summary>
        /// Does the same split into eight digits from a long; this is used for codeword patterns.
        /// </summary>
        private int[] translateCodewordPDF417(long Number)
        {
            int[] aaa = new int[8];
            long bbb = Number;
            for (int i = 0; i < 8; i++)
            {
                aaa[8 - i - 1] = (int)(bbb % 10);
                bbb = bbb / 10;
            }
            return aaa;
        }

        /// <summary>
        /// バー幅の列をバー要素に設定するメソッド
        /// </summary>
        /// <param name="Barcode">設定先のバー要素の配列</param>
        /// <param name="Start">開始位置</param>
        /// <param name="Para">バー幅の列</param>
        /// <param name="LastFlag">最後の要素かどうか</param>
        /// <returns>次の設定位置</returns>
        private int translateCodeword2BarPDF417(BarElement[] Barcode, int Start, int[] Para, bool LastFlag)
        {
            // Elements alternate by position within Para: even indexes get type 0 and odd ones
            // type 1, so even-length patterns keep the alternation intact across a row. Every
            // element gets height 1 / CCXtoYRatio. Barcode must hold Start + Para.Length elements,
            // and the returned offset is where the next pattern starts.
            int barOffset = Start;
            for (int j = 0; j < Para.Length; j++)
            {
                if (j % 2 == 0)
                {
                    Barcode[barOffset].setType(0);
                }
                else
                {
                    Barcode[barOffset].setType(1);
                }
                Barcode[barOffset].setModuleWidth(Para[j]);
                Barcode[barOffset].setModuleHeight(1.0f / CCXtoYRatio);
                Barcode[barOffset].setInterval(false);
                barOffset++;
            }
            return barOffset;
        }
        #endregion
    }
}
