/*
 * Renders the same 14-digit message as a stacked symbol of five rows, each 50 elements of one
 * module width. translate returns null, so the inherited encodeCodewordsToBarMatrix yields null
 * and translate2D is the working path. It has F06.transformElementToModuleOmni spread F01's
 * element widths over the five module rows and copies each row into C04 elements.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
	using GALDALIA.EvbeVexGeneratorTrial.Supports;
	using GALDALIA.EvbeVexGeneratorTrial.Native;
	class F05 : F04
	{
		private static int rowCount = 5;

		public F05()
		{
			ej = 50;
			er = false;
			ez = A00.eg;
			fa = A00.eh;
			fb = A00.eg;
			fc = A00.eg;
			fd = 0;
			fe = 0;
		}

		public override C04[] translate(int[] codewordSeq)
		{
			return null;
		}

		public C04[][] translate2D(int[] codewordSeq)
		{
			C04[][] rows = new C04[rowCount][];
			int[][] moduleRows = new int[rowCount][];
			var r = 0;
			var c = 0;
			for (r = 0; r < rowCount; r++)
			{
				// Row width is fixed at 50, the same as the module arrays F06 fills.
				rows[r] = new C04[50];
				for (c = 0; c < rows[r].Length; c++)
				{
					rows[r][c] = new C04();
				}
				moduleRows[r] = new int[50];
			}
			var widths = F01.getSymbolElementWidths(codewordSeq);
			F06.transformElementToModuleOmni(moduleRows, widths);
			fillRow(rows[0], 0, moduleRows[0], false);
			// The three middle rows get module height 1; the first and last keep the C04 default.
			fillRow(rows[1], 0, moduleRows[1], true);
			fillRow(rows[2], 0, moduleRows[2], true);
			fillRow(rows[3], 0, moduleRows[3], true);
			fillRow(rows[4], 0, moduleRows[4], false);
			return rows;
		}

		private int fillRow(C04[] row, int start, int[] modules, bool unitHeight)
		{
			int index = start;
			for (int i = 0; i < modules.Length; i++)
			{
				// Module value 1 becomes type 0 and any other value type 1.
				if (modules[i] == 1)
				{
					row[index].setType(0);
				}
				else {
					row[index].setType(1);
				}
				row[index].setModuleWidth(1);
				if (unitHeight)
				{
					row[index].setModuleHeight(1);
				}
				row[index].setInterval(false);
				index++;
			}
			return index;
		}
	}
}
