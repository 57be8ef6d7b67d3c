/*
 * Packs a run of ASCII digit codes into base-900 codewords. Each full group of 44 digits, prefixed
 * by a leading 1, becomes 15 codewords, and a shorter tail becomes remainder/3+1 codewords. At the
 * start and after each full group, the control manager is asked for an ECI item at that position;
 * if there is one, its codeword sequence is spliced in. Slot 0 of the result holds the count of
 * codewords written after it.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{

	class C08
	{
		public static int[] convert(int[] srcStream, int offset, int dataLen, Native.C02 ctrlFuncMgr)
		{
			int[] aDestArray = new int[1 + dataLen];

			// A full group plus its leading 1 is below 2×10^44, and 900^15 is about 2.06×10^44, so
			// 15 codewords always hold it.
			int nDataLoopNum = dataLen / 44;
			int nRemainingDataNum = dataLen % 44;
			int nResultIndex = 0;
			
			Native.C00 ctrlData = ctrlFuncMgr.getECICtrlItem(offset);
			if (ctrlData != null)
			{
				int[] eciCodewordSeqs = C02.getECICodewordSeq(ctrlData.getValue());
				Array.Copy(eciCodewordSeqs, 0, aDestArray, nResultIndex + 1, eciCodewordSeqs.Length);
				nResultIndex += eciCodewordSeqs.Length;
			}

			for (int n = 0; n < nDataLoopNum; n++)
			{
				Resources.A01 big = new Resources.A01("1");
				for (int i = 0; i < 44; i++ )
				{
					big = Resources.A01.mul(big, new Resources.A01(10));
					big = Resources.A01.add(big, new Resources.A01(toDigit(srcStream[offset + (n * 44 + i)])));
				}
					
				int[] valArray = new int[15];
				for (int i = 0; i < 15; i++)
				{
					valArray[i] = Resources.A01.mod(big, 900);
					big = Resources.A01.div(big, 900);
				}

				for (int i = 0; i < 15; i++)
				{
					// Remainders come out least significant first, so they are stored in reverse
					// order.
					aDestArray[++nResultIndex] = valArray[14 - i];
				}

				// This looks for an ECI item at the start of the next 44-digit group, so it lands
				// between the groups.
				ctrlData = ctrlFuncMgr.getECICtrlItem(offset + (n + 1) * 44);
				if (ctrlData != null)
				{
					int[] eciCodewordSeqs = C02.getECICodewordSeq(ctrlData.getValue());
					Array.Copy(eciCodewordSeqs, 0, aDestArray, nResultIndex + 1, eciCodewordSeqs.Length);
					nResultIndex += eciCodewordSeqs.Length;
				}
			}

			if (nRemainingDataNum > 0)
			{
				Resources.A01 x = new Resources.A01("1");
				for (int i = 0; i < nRemainingDataNum; i++)
				{
					x = Resources.A01.mul(x, new Resources.A01(10));
					x = Resources.A01.add(x, new Resources.A01(toDigit(srcStream[offset + (nDataLoopNum * 44 + i)])));
				}

				// For example, 5 tail digits give 5/3+1 = 2 codewords, and the largest such value,
				// 199999, is below 900^2 = 810000.
				int nGnArraySize = nRemainingDataNum / 3 + 1;
				int[] valArray = new int[nGnArraySize];
				for (int i = 0; i < nGnArraySize; i++)
				{
					valArray[i] = Resources.A01.mod(x, 900);
					x = Resources.A01.div(x, 900);
				}

				for (int i = 0; i < nGnArraySize; i++)
				{
					aDestArray[++nResultIndex] = valArray[nGnArraySize - 1 - i];
				}
			}

			aDestArray[0] = nResultIndex;

			return aDestArray;
		}
		
		private static long toDigit(int a)
		{
			// Subtracts the code of '0' (48), turning an ASCII digit code into its value.
			return a - 48;
		}

	}

}
