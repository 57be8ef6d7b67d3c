/*
 * Turns a bit sequence into codewords, then lays codewords and modulo-929 check values into a
 * row-by-column matrix. conversion packs the bits into bytes, and compactBytes turns each group of
 * six bytes into five base-900 digits. generateCodewordMatrix pads the sequence with 900, gets
 * check values from computeErrorCorrection and fills the matrix. The check count and the
 * coefficient tables come from C06, indexed by ver.
 */
using CompositeCodewords = GALDALIA.NetWinBarcodeGeneratorTrial.Supports.F09;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
	class F09
	{
		const int MODULUS = 929;

		public static int[] conversion(byte[] bStr)
		{
			// Packs eight entries per int, first entry in the highest bit; a short final group is
			// zero-filled at the low end. Example: 10 entries give 2 ints, the second holding
			// entries 8 and 9 shifted left by 6.
			int byteCount = (bStr.Length % 8 == 0) ? (bStr.Length / 8) : (bStr.Length / 8 + 1);
			int[] bytes = new int[byteCount];
			for (int i = 0; i < byteCount; i++)
			{
				bytes[i] = 0;
				for (int j = 0; j < 8; j++)
				{
					bytes[i] <<= 1;
					if (i * 8 + j < bStr.Length)
					{
						bytes[i] += (int)bStr[i * 8 + j];
					}
				}
			}
			int[] compacted = CompositeCodewords.compactBytes(bytes, byteCount);
			System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
			arrayList.Add(920);
			// The sequence starts with 920, then 924 when the byte count is a multiple of six,
			// else 901.
			arrayList.Add((byteCount % 6 == 0) ? 924 : 901);
			for (int k = 0; k < compacted[0]; k++)
			{
				arrayList.Add(compacted[k + 1]);
			}
			int[] result = new int[arrayList.Count];
			for (int l = 0; l < result.Length; l++)
			{
				result[l] = (int)arrayList[l];
			}
			return result;
		}

		/// <summary>
		/// result[0] holds how many values follow it. Example: 8 bytes give one group of five
		/// digits plus 2 copied bytes, so result[0] is 7.
		/// </summary>
		static int[] compactBytes(int[] bytes, int count)
		{
			int[] result = new int[count + 1];
			int groups = count / 6;
			int remainder = count % 6;
			int pos = 0;
			for (int i = 0; i < groups; i++)
			{
				Resources.A01 value = new Resources.A01();
				for (int j = 0; j < 6; j++)
				{
					value = Resources.A01.mul(value, new Resources.A01(256L));
					value = Resources.A01.@add(value, new Resources.A01((long)bytes[i * 6 + j]));
				}
				int[] digits = new int[5];
				for (int k = 0; k < 5; k++)
				{
					digits[k] = Resources.A01.mod(value, 900);
					value = Resources.A01.div(value, 900);
				}
				for (int l = 0; l < 5; l++)
				{
					pos++;
					result[pos] = digits[4 - l];
				}
			}
			for (int m = 0; m < remainder; m++)
			{
				pos++;
				result[pos] = bytes[count - remainder + m];
			}
			result[0] = pos;
			return result;
		}

		public static int[][] generateCodewordMatrix(int[] codewordSeq, int nRow, int nCol, int ver)
		{
			int[] data = CompositeCodewords.padCodewords(codewordSeq, nRow, nCol, ver);
			int[] ecc = CompositeCodewords.computeErrorCorrection(data, ver);
			int eccIndex = 0;
			int dataIndex = 0;
			int[][] matrix = new int[nRow][];
			for (int i = 0; i < nRow; i++)
			{
				matrix[i] = new int[nCol];
			}
			// Cells fill from the last one backward, check values first and then data. Because
			// padCodewords reverses the codewords and puts padding in front, reading order
			// becomes: codewords, then 900 padding, then check values from ecc's last entry down
			// to ecc[0].
			for (int j = 0; j < nRow; j++)
			{
				for (int k = 0; k < nCol; k++)
				{
					if (eccIndex < C06.NUM_ERR_CODE[ver])
					{
						matrix[nRow - 1 - j][nCol - 1 - k] = ecc[eccIndex++];
					}
					else if (dataIndex < data.Length)
					{
						matrix[nRow - 1 - j][nCol - 1 - k] = data[dataIndex++];
					}
				}
			}
			return matrix;
		}

		static int[] padCodewords(int[] codewords, int nRow, int nCol, int ver)
		{
			// The codewords plus the check count must fit in nRow*nCol; the result then fills
			// exactly the remaining cells.
			int padCount = nRow * nCol - C06.NUM_ERR_CODE[ver] - codewords.Length;
			int[] result = new int[codewords.Length + padCount];
			for (int i = 0; i < padCount; i++)
			{
				result[i] = 900;
			}
			for (int j = padCount; j < result.Length; j++)
			{
				result[j] = codewords[codewords.Length - 1 - (j - padCount)];
			}
			return result;
		}

		/// <summary>
		/// Returns null when no coefficient table has exactly eccCount entries.
		/// </summary>
		static int[] computeErrorCorrection(int[] codewords, int ver)
		{
			int eccCount = C06.NUM_ERR_CODE[ver];
			int[] coefficients = null;
			for (int i = 0; i < C06.ERROR_COEFFICIENT.Length; i++)
			{
				if (eccCount == C06.ERROR_COEFFICIENT[i].Length)
				{
					coefficients = C06.ERROR_COEFFICIENT[i];
					break;
				}
			}
			if (coefficients == null)
			{
				return null;
			}
			int[] ecc = new int[eccCount];
			for (int j = 0; j < ecc.Length; j++)
			{
				ecc[j] = 0;
			}
			// Reads the padded array backward, so codewords are processed in their original order,
			// followed by padding. Each step is a shift-register division that keeps the remainder
			// modulo 929, and the final loop negates every nonzero value modulo 929.
			for (int k = 0; k < codewords.Length; k++)
			{
				int factor = (codewords[codewords.Length - 1 - k] + ecc[eccCount - 1]) % MODULUS;
				for (int l = 0; l < ecc.Length - 1; l++)
				{
					int term = MODULUS - factor * coefficients[ecc.Length - 1 - l] % MODULUS;
					ecc[ecc.Length - 1 - l] = (ecc[ecc.Length - 2 - l] + term) % MODULUS;
				}
				ecc[0] = (MODULUS - factor * coefficients[0] % MODULUS) % MODULUS;
			}
			for (int m = 0; m < ecc.Length; m++)
			{
				if (ecc[m] != 0)
				{
					ecc[m] = MODULUS - ecc[m];
				}
			}
			return ecc;
		}
	}
}
