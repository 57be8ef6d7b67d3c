using System;

using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary>
    /// Summary description for B07.
    /// </summary>
    internal class B07
    {
        /// <summary>
        /// The qr code penalty point constant 1
        /// </summary>
        private const int N1 = 3; //penalty point constant 1

        /// <summary>
        /// The qr code penalty point constant 2
        /// </summary>
        private const int N2 = 3; //penalty point constant 2

        /// <summary>
        /// The qr code penalty point constant 3
        /// </summary>
        private const int N3 = 40;

        /// <summary>
        /// The qr code penalty point constant 4
        /// </summary>
        private const int N4 = 10;

        /// <summary>
        /// The mode value.
        /// </summary>
        private int modeType;

        /// <summary>
        /// The bar code version.
        /// </summary>
        private int size;

        /// <summary>
        /// The codeword value sequence.
        /// </summary>
        private int[] codeword;

        /// <summary>
        /// The boolean value matrix.
        /// </summary>
        private bool[][] maskMatrix;

        /// <summary>
        /// The position value matrix.
        /// </summary>
        private int[][] posMatrix;

        /// <summary>
        /// The data bit matrix before masking.
        /// </summary>
        private int[][] dataMatrix;

        /// <summary>
        /// The bit map matrix value. 
        /// </summary>
        private int[][] moduleMatrix;

        public B07()
        {
            this.modeType = -1;
            this.size = 0;
            this.codeword = null;
            this.maskMatrix = null;
            this.posMatrix = null;
            this.dataMatrix = null;
            this.moduleMatrix = null;
        }

        /// <summary>
        /// The method is used for evaluating the bar code parameters for QR Code.
        /// </summary>
        /// <param name="ver">The QR Code version.</param>
        /// <param name="ecl">The QR Code error correction level.</param>
        /// <returns>The mode value.</returns>
        public int evaluate(int ver, int ecl)
        {
            int mode = 0;
            long bestScore = -1;
            B09 encoder = new B09();

            for (int i = 0; i < 8; i++)
            {
                this.modeType = i;
                this.posMatrix = encoder.GetBytePosMatrix(ver, ecl, this.modeType, B05.bym[ver - 1]);
                convertDataBlockBytes(ver);
                generateMask();
                generateModule();
                long score = evalute();
                if (score < bestScore || bestScore == -1)
                {
                    mode = i;
                    bestScore = score;
                }
            }

            return mode;
        }

        /// <summary>
        /// The method is used for getting module matrix. This is used for mobile specific, checking that module matrix is exist or not.
        /// </summary>
        /// <param name="modeType">The mode value.</param>
        /// <param name="ver">The version value.</param>
        /// <param name="ecl">The error correction level value.</param>
        /// <returns>The bit map value(module bar/space value).</returns>
        public int[][] getModuleMatrix(int modeType, int ver, int ecl)
        {
            {
                this.modeType = modeType;
                B09 encoder = new B09();
                this.posMatrix = encoder.GetBytePosMatrix(ver, ecl, this.modeType, B05.bym[ver - 1]);
                convertDataBlockBytes(ver);
                generateMask();
                generateModule();
                return this.moduleMatrix;
            }
        }

        /// <summary>
        /// The method is used for generating mask boolean values.
        /// </summary>
        private void generateMask()
        {
            this.maskMatrix = new bool[this.size][];
            for (int i = 0; i < this.size; i++)
            {
                this.maskMatrix[i] = new bool[this.size];
                for (int j = 0; j < this.size; j++)
                {
                    if (this.posMatrix[i][j] < 2)
                    {
                        this.maskMatrix[i][j] = false;
                        continue;
                    }
                    if (this.modeType == 0)
                    {
                        this.maskMatrix[i][j] = (i + j) % 2 == 0;
                    }
                    else if (this.modeType == 1)
                    {
                        this.maskMatrix[i][j] = i % 2 == 0;
                    }
                    else if (this.modeType == 2)
                    {
                        this.maskMatrix[i][j] = j % 3 == 0;
                    }
                    else if (this.modeType == 3)
                    {
                        this.maskMatrix[i][j] = (i + j) % 3 == 0;
                    }
                    else if (this.modeType == 4)
                    {
                        this.maskMatrix[i][j] = (i / 2 + j / 3) % 2 == 0;
                    }
                    else if (this.modeType == 5)
                    {
                        this.maskMatrix[i][j] = i * j % 2 + i * j % 3 == 0;
                    }
                    else if (this.modeType == 6)
                    {
                        this.maskMatrix[i][j] = (i * j % 2 + i * j % 3) % 2 == 0;
                    }
                    else if (this.modeType == 7)
                    {
                        this.maskMatrix[i][j] = (i * j % 3 + (i + j) % 2) % 2 == 0;
                    }
                }
            }
        }

        /// <summary>
        /// The method is used for converting data block bytes.
        /// </summary>
        /// <param name="ver">The QR Code version.</param>
        private void convertDataBlockBytes(int ver)
        {
            this.dataMatrix = new int[this.size][];
            for (int i = 0; i < this.size; i++)
            {
                this.dataMatrix[i] = new int[this.size];
                for (int j = 0; j < this.size; j++)
                {
                    if (this.posMatrix[i][j] < 2)
                    {
                        this.dataMatrix[i][j] = this.posMatrix[i][j] % 10;
                    }
                    else if (posMatrix[i][j] >= 10)
                    {
                        int posVal = this.posMatrix[i][j];
                        int byteNum = posVal / 10 - 1;
                        int bitNum = posVal % 10;
                        int bitVal = (this.codeword[byteNum] >> bitNum - 1) & 1;
                        this.dataMatrix[i][j] = bitVal == 1 ? 1 : 0;
                    }
                    else
                    {
                        this.dataMatrix[i][j] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// The method is used for generating mdoule elements.
        /// </summary>
        private void generateModule()
        {
            this.moduleMatrix = new int[this.size][];
            for (int i = 0; i < this.size; i++)
            {
                this.moduleMatrix[i] = new int[this.size];
                for (int j = 0; j < this.size; j++)
                {
                    if (posMatrix[i][j] < 2)
                    {
                        this.moduleMatrix[i][j] = this.dataMatrix[i][j];
                    }
                    else if (this.posMatrix[i][j] >= 10)
                    {
                        if (maskMatrix[i][j])
                        {
                            this.moduleMatrix[i][j] = this.dataMatrix[i][j] == 1 ? 0 : 1;
                        }
                        else
                        {
                            this.moduleMatrix[i][j] = this.dataMatrix[i][j];
                        }

                    }
                    else
                    {
                        this.moduleMatrix[i][j] = this.dataMatrix[i][j];
                    }
                }
            }
        }

        /// <summary>
        /// The method is used for evalutate the qr code image.
        /// </summary>
        /// <returns>The evaluated value for mobile software reading sensibility.</returns>
        private long evalute()
        {
            long count = 0;
            count += this.evaluate1();
            count += this.evaluate2();
            count += this.evaluate3();
            count += this.evaluateColors();
            return count;
        }

        /// <summary>
        /// The method is used for evaluating the qr code image . 
        /// </summary>
        /// <returns>The evaluated value.</returns>
        private long evaluate1()
        {
            long dabs = 0;
            for (int i = 0; i < this.size; i++)
            {
                int k = 1;
                int f0 = this.moduleMatrix[i][0];
                for (int j = 1; j < this.size; j++)
                {
                    if (this.moduleMatrix[i][j] != f0 || j == this.size - 1)
                    {
                        k += this.moduleMatrix[i][j] == f0 ? 1 : 0;
                        dabs += k >= 5 ? B07.N1 + k - 5 : 0;
                        f0 = this.moduleMatrix[i][j];
                        k = 1;
                    }
                    else
                    {
                        k++;
                    }
                }
            }

            for (int i = 0; i < this.size; i++)
            {
                int k = 1;
                int f0 = this.moduleMatrix[0][i];
                for (int j = 1; j < this.size; j++)
                {
                    if (this.moduleMatrix[j][i] != f0 || j == this.size - 1)
                    {
                        k += this.moduleMatrix[j][i] == f0 ? 1 : 0;
                        dabs += k >= 5 ? B07.N1 + k - 5 : 0;
                        f0 = this.moduleMatrix[j][i];
                        k = 1;
                    }
                    else
                    {
                        k++;
                    }
                }
            }
            return dabs;
        }

        /// <summary>
        /// The method is used for evaluating the qr code image . 
        /// </summary>
        /// <returns>The evaluated value.</returns>
        private long evaluate2()
        {
            long count = 0;
            for (int i = 0; i < this.size - 1; i++)
            {
                for (int j = 0; j < this.size - 1; j++)
                {
                    if (this.moduleMatrix[i][j] == this.moduleMatrix[i][j + 1] && this.moduleMatrix[i][j] == this.moduleMatrix[i + 1][j] && this.moduleMatrix[i][j] == this.moduleMatrix[i + 1][j + 1])
                    {
                        count += B07.N2;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// The method is used for evaluating the qr code image . 
        /// </summary>
        /// <returns>The evaluated value.</returns>
        private long evaluate3()
        {
            long count = 0;
            for (int i = 0; i < this.size; i++)
            {
                for (int j = 0; j < this.size - 10; j++)
                {
                    if ((this.moduleMatrix[i][j] == 0 && this.moduleMatrix[i][j + 1] == 0 && this.moduleMatrix[i][j + 2] == 0 && this.moduleMatrix[i][j + 3] == 0))
                    {
                        if (this.moduleMatrix[i][j + 4] == 1 && this.moduleMatrix[i][j + 5] == 0 && this.moduleMatrix[i][j + 6] == 1 && this.moduleMatrix[i][j + 7] == 1 && this.moduleMatrix[i][j + 8] == 1 && this.moduleMatrix[i][j + 9] == 0 && this.moduleMatrix[i][j + 10] == 1)
                        {
                            count += B07.N3;
                        }
                    }
                    else if (this.moduleMatrix[i][j + 7] == 0 && this.moduleMatrix[i][j + 8] == 0 && this.moduleMatrix[i][j + 9] == 0 && this.moduleMatrix[i][j + 10] == 0)
                    {
                        if (this.moduleMatrix[i][j] == 1 && this.moduleMatrix[i][j + 1] == 0 && this.moduleMatrix[i][j + 2] == 1 && this.moduleMatrix[i][j + 3] == 1 && this.moduleMatrix[i][j + 4] == 1 && this.moduleMatrix[i][j + 5] == 0 && this.moduleMatrix[i][j + 6] == 1)
                        {
                            count += B07.N3;
                        }
                    }
                }
            }

            for (int i = 0; i < this.size; i++)
            {
                for (int j = 0; j < this.size - 10; j++)
                {
                    if ((this.moduleMatrix[j][i] == 0 && this.moduleMatrix[j + 1][i] == 0 && this.moduleMatrix[j + 2][i] == 0 && this.moduleMatrix[j + 3][i] == 0))
                    {
                        if (this.moduleMatrix[j + 4][i] == 1 && this.moduleMatrix[j + 5][i] == 0 && this.moduleMatrix[j + 6][i] == 1 && this.moduleMatrix[j + 7][i] == 1 && this.moduleMatrix[j + 8][i] == 1 && this.moduleMatrix[j + 9][i] == 0 && this.moduleMatrix[j + 10][i] == 1)
                        {
                            count += B07.N3;
                        }
                    }
                    else if (this.moduleMatrix[j + 7][i] == 0 && this.moduleMatrix[j + 8][i] == 0 && this.moduleMatrix[j + 9][i] == 0 && this.moduleMatrix[j + 10][i] == 0)
                    {
                        if (this.moduleMatrix[j][i] == 1 && this.moduleMatrix[j + 1][i] == 0 && this.moduleMatrix[j + 2][i] == 1 && this.moduleMatrix[j + 3][i] == 1 && this.moduleMatrix[j + 4][i] == 1 && this.moduleMatrix[j + 5][i] == 0 && this.moduleMatrix[j + 6][i] == 1)
                        {
                            count += B07.N3;
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// The method is used for evaluating the qr code image . 
        /// </summary>
        /// <returns>The evaluated value.</returns>
        private long evaluateColors()
        {
            int darkNum = 0;
            for (int i = 0; i < this.size; i++)
            {
                for (int j = 0; j < this.size; j++)
                {
                    if (this.moduleMatrix[i][j] == 1)
                    {
                        darkNum++;
                    }
                }
            }
            int k = Math.Abs(darkNum * 100 / (this.size * this.size) - 50) / 5;
            return 10 * k;
        }

        /// <summary>
        /// The method is used for getting mode.
        /// </summary>
        /// <returns>The mode value.</returns>
        public int getMode()
        {
            return this.modeType;
        }

        /// <summary>
        /// The method is used for setting the mode into this class.
        /// </summary>
        /// <param name="mode">The mode value.</param>
        public void setMode(int mode)
        {
            this.modeType = mode;
        }

        /// <summary>
        /// The method is used for getting size.
        /// </summary>
        /// <returns>The size value.</returns>
        public int GetSize()
        {
            return this.size;
        }

        /// <summary>
        /// The method is used for setting size into this class.
        /// </summary>
        /// <param name="size">The size value.</param>
        public void setSize(int size)
        {
            this.size = size;
        }

        /// <summary>
        /// The method is used for getting codeword value.
        /// </summary>
        /// <returns>The codeword value sequence.</returns>
        public int[] getCodeword()
        {
            return this.codeword;
        }

        /// <summary>
        /// The method is used for setting code word into this class.
        /// </summary>
        /// <param name="codeword">The code word value sequence.</param>
        public void setCodeword(int[] codeword)
        {
            this.codeword = codeword;
        }

        /// <summary>
        /// The method is used for getting pos matrix.
        /// </summary>
        /// <returns>The pos matrix value according to qr code.</returns>
        public int[][] getPosMatrix()
        {
            return this.posMatrix;
        }

        /// <summary>
        /// The method is used for setting pos matrix into this class.
        /// </summary>
        /// <param name="posMatrix">The position matrix value.</param>
        public void setPosMatrix(int[][] posMatrix)
        {
            this.posMatrix = posMatrix;
        }
    }
}
