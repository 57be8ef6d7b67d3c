/*
 * Turns a message into a square two-dimensional symbol. convertCodeword encodes it with D03 in the
 * current dataMode and version and pads it. appendCheckSum then adds error codewords, and
 * translate2D maps D10's module matrix into a grid of C04 elements. Every step reads the inherited
 * version, so it must be set first.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
	using GALDALIA.EvbeVexGeneratorTrial.Supports;
	class D06 : D05
	{
		internal static int[] zh = new int[] { 11, 13, 13, 15, 15, 17, 17, 17 };

		internal static int[] zi = new int[] { 5, 10, 10, 17, 17, 24, 24, 24 };

		public D06()
		{
			ej = 105;
			ff = 3;
			fg = 3;
			ez = A00.ei;
			fa = A00.eh;
			fb = A00.eg;
			fc = A00.eg;
			fd = 0;
			fe = 0;
			dataMode = 0;
		}

		public override int[] convertCodeword(A01 userInput)
		{
			D03 encoder = new D03();
			encoder.sysMode = dataMode;
			encoder.version = version;
			encoder.processMessage(userInput);
			int[] values = encoder.getValues();
			// A null value list from the encoder is returned as is, without padding.
			if (values == null)
			{
				return null;
			}
			values = D10.PAD_CODEWORDS(values, version);
			return values;
		}

		public sealed override int[] appendCheckSum(int[] codewords)
		{
			codewords = D10.addErrorCodewords(codewords, version);
			return codewords;
		}

		public C04[][] translate2D(int[] codewords)
		{
			int[][] moduleMatrix = D10.getModuleMatrix(codewords, version);
			// zh gives the side length per version; version 2, for example, gives a 13 by 13 grid.
			int rows = zh[version];
			int columns = zh[version];
			C04[][] modules = new C04[rows][];
			for (int row = 0; row < modules.Length; row++)
			{
				modules[row] = new C04[columns];
				for (int col = 0; col < modules[row].Length; col++)
				{
					modules[row][col] = new C04();
					zg(modules[row][col], moduleMatrix[row][col]);
				}
			}
			return modules;
		}
	}
}
