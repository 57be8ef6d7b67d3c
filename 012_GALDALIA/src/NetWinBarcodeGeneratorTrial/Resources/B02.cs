using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources {
	/// <summary>
	///  coding of 13 digits with a mod 10 check digit
	/// </summary>
	internal class B02 : B00 {
		private const int DigitCount = 13;

		/// <summary>
		/// init the coder
		/// </summary>		
		public B02() {
			base.bcp = 18;
			base.bdf = Native.A00.bco;
			base.bdg = Native.A00.bco;
			base.bdh = Native.A00.bcn;
			base.bdi = Native.A00.bcn;
			base.bdj = 2;
			base.bdk = 1;
		}

		/// <summary>
		/// filter surplus character,filter the character that doesn't be only number
		/// and must be 13 length
		/// </summary>
		/// <param name="srcValSeq">source val sequence</param>
		/// <returns>val sequence</returns>
		public override int[] validate(int[] srcValSeq) {
			srcValSeq = C01.filterFunctionCharacter(srcValSeq);
			int[] valSeq = null;
			if(srcValSeq.Length == DigitCount) {
				valSeq = new int[DigitCount];
				System.Array.Copy(srcValSeq, 0, valSeq, 0, DigitCount);
			}
			return valSeq;
		}

		/// <summary>
		/// append the check sum
		/// </summary>
		/// <param name="srcValSeq">val sequence from validate()</param>
		/// <returns>val sequence with checksum</returns>
		public sealed override int[] appendCheckSum(int[] srcValSeq) {
			int len = srcValSeq.Length;
			int sum = 0;
			for(int i = 0; i < len; i++) {
				int val = srcValSeq[len - 1 - i];
				int weight = ((i % 2) == 0) ? 3 : 1;
				if(val >= 48 && val <= 57) {
					sum += (val - 48) * weight;
				}
			}
			sum = (10 - sum % 10) % 10;
			return F00.appendChecksum(srcValSeq, sum + 48);
		}
	}
}

// The message-value helpers of Native.F00.
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native {
	internal partial class F00 {
		/// <summary>
		/// Append checksum to the end of the message sequence
		/// </summary>
		/// <param name="srcValSeq">source val sequence</param>
		/// <param name="checkSum">check sum</param>
		/// <returns>source val sequence with check sum</returns>
		public static int[] appendChecksum(int[] srcValSeq, int checkSum) {
			int[] dest = new int[srcValSeq.Length + 1];
			dest[srcValSeq.Length] = checkSum;
			System.Array.Copy(srcValSeq, 0, dest, 0, srcValSeq.Length);
			return dest;
		}

		/// <summary>
		/// convert the string to char sequence
		/// </summary>
		/// <param name="srcStr">source string</param>
		/// <returns>val sequence</returns>
		public static int[] convertToValueSeq(string srcStr) {
			int[] valSeq = new int[srcStr.Length];
			for(int i = 0; i < srcStr.Length; i++) {
				valSeq[i] = srcStr[i];
			}
			return valSeq;
		}

		/// <summary>
		/// convert val seq to sting
		/// </summary>
		/// <param name="srcValSeq">source sequecnce</param>
		/// <returns>output string</returns>
		public static string convertToString(int[] srcValSeq) {
			string str = "";
			for(int i = 0; i < srcValSeq.Length; i++) {
				if(srcValSeq[i] < 127) {
					str += (char) srcValSeq[i];
				}
			}
			return str;
		}
	}
}
