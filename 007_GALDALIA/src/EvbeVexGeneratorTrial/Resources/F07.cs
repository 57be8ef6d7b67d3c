/*
 * Builds a symbol as three rows of 50 modules: codewords become element widths through F01, F06
 * turns those into per-module values in a 3 by 50 table, and transformToOutput maps each row to
 * modules. Output comes from translate2D; translate returns null.
 */
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
	internal class F07 : F04
	{
		private static int mNumOfPart = 3;

		public F07()
		{
			mSymbology = 49;
			mCanApplyTilde = false;
			mDefaultXModuleWidth = Native.A00.PDF_MIN_X_INCH;
			mDefaultYModuleHeight = Native.A00.PDF_MIN_Y_INCH;
			mDefaultMinXModuleWidth = Native.A00.PDF_MIN_X_INCH;
			mDefaultMinYModuleHeight = Native.A00.PDF_MIN_Y_INCH;
			mDefaultExtraWidthDepth = 0;
			mDefaultExtraHeightBetweenLayers = 0;
		}

		public override C04[] translate(int[] codewordSeq)
		{
			return null;
		}		

		public C04[][] translate2D(int[] codewordSeq)
		{
			C04[][] moduleSeqParts = new C04[mNumOfPart][];
			int[][] widthChecklist = new int[mNumOfPart][];
			int i, j;
			for (i=0; i<mNumOfPart; i++)
			{
				moduleSeqParts[i] = new C04[50];
				for (j=0; j<moduleSeqParts[i].Length; j++)
				{
					moduleSeqParts[i][j] = new C04();
				}
				widthChecklist[i] = new int[50];
			}
			
			int[] spacewidthSeq = F01.getSymbolElementWidths(codewordSeq);	
			F06.transformElementToModule(widthChecklist, spacewidthSeq);
			// Only the middle row gets an explicit module height of 1; the height of the outer
			// rows is not set here.
			this.transformToOutput(moduleSeqParts[0], 0,
				widthChecklist[0], false);
			this.transformToOutput(moduleSeqParts[1], 0,
				widthChecklist[1], true);
			this.transformToOutput(moduleSeqParts[2], 0,
				widthChecklist[2], false);
			return moduleSeqParts;
		}

		private int transformToOutput(C04[] partModuleSeq, int offset, int[] widthChecklist, bool applyYHeight)
		{
			int outputIndex = offset;
			for (int i=0; i<widthChecklist.Length; i++)
			{
				// A table value of 1 gives type 0 and any other value type 1; each module gets
				// width 1 and setInterval(false). Returns offset plus the row length, which is 50
				// here.
				if (widthChecklist[i] == 1)
				{ 
					partModuleSeq[outputIndex].setType(0); 
				}
				else
				{
					partModuleSeq[outputIndex].setType(1); 
				}
				partModuleSeq[outputIndex].setModuleWidth(1.0f);
				if (applyYHeight)
					partModuleSeq[outputIndex].setModuleHeight(1.0f);
				partModuleSeq[outputIndex].setInterval(false);
				outputIndex++;
			}
			return outputIndex;
		}
	}
}
