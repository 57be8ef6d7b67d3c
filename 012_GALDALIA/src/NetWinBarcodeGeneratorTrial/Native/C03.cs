/*
 * Stores encoding options: a tilde flag, FNC1 in the first or second position, and a supplement
 * length. All of them start off or at zero and are only set and read here.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
	internal class C03
	{
		private bool tilde;

		private bool fnc1In1stPos;

		private bool fnc1In2ndPos;

		private int supplementaryLen;

		public C03()
		{
			tilde = false;
			fnc1In1stPos = false;
			fnc1In2ndPos = false;
			supplementaryLen = 0;
		}

		public bool IsTilde()
		{
			return tilde;
		}

		public void setTilde(bool tilde)
		{
			this.tilde = tilde;
		}

		public bool isFNC1In1stPos()
		{
			return fnc1In1stPos;
		}

		public void setFNC1In1stPos(bool fnc1In1stPos)
		{
			this.fnc1In1stPos = fnc1In1stPos;
		}

		public bool isFNC1In2ndPos()
		{
			return fnc1In2ndPos;
		}

		public void setFNC1In2ndPos(bool fnc1In2ndPos)
		{
			this.fnc1In2ndPos = fnc1In2ndPos;
		}

		/// <summary>
		/// True for any positive length. Zero or a negative value means no supplement.
		/// </summary>
		public bool isSupplementary()
		{
			return supplementaryLen > 0;
		}

		public int getSupplementaryLen()
		{
			return supplementaryLen;
		}

		public void setSupplementaryLen(int supplementaryLen)
		{
			this.supplementaryLen = supplementaryLen;
		}
	}
}
