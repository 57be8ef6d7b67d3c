/*
 * Builds a square matrix that marks which cells hold fixed patterns and which bit of which
 * codeword each remaining cell carries. GetBytePosMatrix sizes the matrix from QrSizeTable.ws and
 * fills it with -1. It then writes fixed cells through format, makeMatrixBlack, makeMatrixWhit and
 * makePositionX in that order, where later calls overwrite earlier ones on overlapping cells.
 * Finally it walks the still-free cells in a two-column zigzag. All state lives in static fields
 * that every call replaces, and the helpers read m_nSeq and senSerId as set by the current call.
 */
using System;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    internal class QrMatrixBuilder
    {
        #region "Members"
        private static int m_senServerItem;
        private static int[][] m_nSeq;

        private static int senSerId;
        private static int senL;  

        /// <summary>
        /// Indexed by nVer*4+maskPattern; its 32 entries limit that index to 0..31.
        /// </summary>
        private static int[] blcks = new int[] { 21522, 20773,
                24188, 23371, 17913, 16590, 20375, 19104,
                30660, 29427, 32170, 30877, 26159, 25368,
                27713, 26998, 5769, 5054, 7399, 6608,
                1890, 597, 3340, 2107, 13663, 12392,
                16177, 14854, 9396, 8579, 11994, 11245
                };
        #endregion

        #region "Module Setting"

        private static void modulePlacementInMatrix(int x1, int y1, int y2, int flag)
        {
            // Writes flag along index x1 on both axes over y1..y2-1, drawing two perpendicular
            // lines that meet at (x1,x1).
            for (int i = y1; i < y2; i++)
            {
                m_nSeq[x1][i] = flag;
                m_nSeq[i][x1] = flag;
            }
        }

        private static void format(int mode)
        {
            // Bits 0-7 of the table value go to cells [1..8][8]; bits 8-14 go to cells [8][7] back
            // to [8][1].
            for (int i = 0; i < 8; i++)
            {
                m_nSeq[i + 1][8] = (blcks[mode] >> i) & 1;
            }
            for (int i = 8; i < 15; i++)
            {
                m_nSeq[8][15 - i] = (blcks[mode] >> i) & 1;
            }
        }

        private static void makeMatrixBlack()
        {
            // Sets cells [7][0..7] and [0..7][7] to 0.
            modulePlacementInMatrix(7, 0, 8, 0);

        }

        private static void makeMatrixWhit()
        {
            // Cells [0][i] and [i][0] alternate 1, 0, 1 ... from index 0 across the full size.
            for (int i = 0; i < senSerId; i++)
            {
                m_nSeq[0][i] = (i % 2 == 0) ? 1 : 0;    //0:white,1:black
                m_nSeq[i][0] = (i % 2 == 0) ? 1 : 0;
            }
        }

        private static void makePositionX(int cx, int cy)
        {
            // Fills the 7x7 block around (cx,cy). Cells at distance exactly 2 become 0 and all
            // others 1, giving an outer ring of 1, an inner ring of 0 and a 3x3 core of 1.
            for (int j = cx - 3; j <= cx + 3; j++)
            {
                for (int i = cy - 3; i <= cy + 3; i++)
                {
                    int gak = j - cx;
                    int gak1 = i - cy;
                    m_nSeq[j][i] = (((gak == 2 || gak == -2) && (gak1 <= 2 && gak1 >= -2)) ||
                       ((gak1 == 2 || gak1 == -2) && (gak <= 2 && gak >= -2))) ?
                          0 : 1;  //0:white,1:black
                }
            }
        }
        #endregion

        #region "Surface - Find Byte Value"
        public static int[][] GetBytePosMatrix(int nVer, int maskPattern, int nSize)
        {
            m_senServerItem = nVer;

            senSerId = QrSizeTable.ws[m_senServerItem];
            senL = QrSizeTable.ws[m_senServerItem];

            m_nSeq = new int[senSerId][];
            for (int i = 0; i < senSerId; i++)
            {
                m_nSeq[i] = new int[senL];
                for (int j = 0; j < senL; j++)
                {
                    // -1 marks a free cell; only cells still at -1 receive codeword bits below.
                    m_nSeq[i][j] = -1;
                }
            }

            format(nVer * 4 + maskPattern);
            makeMatrixBlack();
            makeMatrixWhit();
            // Called last, so for indexes 0-6 it replaces the alternating cells that
            // makeMatrixWhit wrote.
            makePositionX(3, 3);

            // si counts the bits of the current codeword from 8 down to 1, and ct numbers
            // codewords from 1.
            int si = 8;

            int ct = 1;
            // Column pairs are taken from the right, i then i-1. y%4 sets the direction, so the
            // first pair runs from the last index of the first axis down to 0 and the next pair
            // runs back up.
            for (int y = 0; y < senL - 2; y += 2)
            {
                for (int x = 0; x < senSerId; x++)
                {
                    int j = ((y % 4 == 0) ? (senSerId - x - 1) : x);
                    int i = senL - y - 1;
                    for (int x1 = 0; x1 < 2; x1++)
                    {
                        if (m_nSeq[j][i] == -1)
                        {
                            // Each free cell stores ct*10+si, so codeword 1 fills 18 down to 11
                            // and codeword 12 fills 128 down to 121. Cells past the nSize-th
                            // codeword get 9. Values from 11 up never collide with 0, 1 or 9.
                            m_nSeq[j][i] = (ct <= nSize) ? ((ct * 10) + si) : 9; 
                            si--;
                            if (si == 0)
                            {
                                si = 8;
                                // For these version and codeword pairs, the next codeword gets
                                // only 4 bits; with nVer 0, codeword 3 runs 34, 33, 32, 31.
                                if (nVer == 0 && ct == 2) si = 4;
                                if (nVer == 3 && ct == 10) si = 4;
                                if (nVer == 4 && ct == 8) si = 4;
                                ++ct;
                            }        
                        }
                        --i;
                    }
                }
            }

            return m_nSeq;
        }
        #endregion
    }
}
