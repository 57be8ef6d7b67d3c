/*
 * D00 subclass with bcp 33 (the value of F02.MSI11) and bdf A00.bco. Its appendCheckSum applies
 * bez once, and convertToHRI turns the sequence into one E05 text line placed at offset bdd.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Common;
using GALDALIA.NetWinBarcodeGeneratorTrial.Enums;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;


namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
	internal class D02 : D00 
	{
		public D02()
			: base()
		{
			bcp = 33;
			bdf = A00.bco;
		}

		public override sealed int[] appendCheckSum( int[] codewordSeq )
		{
			return bez(codewordSeq);
		} // End of appendCheckSum


		public override E05[] convertToHRI( int[] msgSeqVal, bool hasChecksum )
		{
			// With bdc set, the text is built from the bez output, not from the raw input.
			if (bdc)
				msgSeqVal = appendCheckSum(msgSeqVal);

			E05[] ret = new E05[1];
			ret[0] = new E05();
			ret[0].textStr = F00.convertToString(msgSeqVal);
			ret[0].distanceY = bdd;

			return ret;
		} // End of covertToHRI
	} // End of Class D02
} // End of Namespace
