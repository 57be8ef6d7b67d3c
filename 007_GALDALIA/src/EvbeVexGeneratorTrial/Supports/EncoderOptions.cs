/*
 * Holds encoding flags behind getter and setter pairs: tilde processing, FNC1 in the first or
 * second position, and a supplementary length. All are off or zero after construction.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
	class EncoderOptions
	{
		private bool processTilde;
		private bool fnc1First;
		private bool fnc1Second;
		/// <summary>
		/// A length of zero or less means no supplementary data, because isSupplementary tests for
		/// a value above zero.
		/// </summary>
		private int supplementaryLength;
		public EncoderOptions()
		{
			processTilde = false;
			fnc1First = false;
			fnc1Second = false;
			supplementaryLength = 0;
		}
		public bool IsTilde()
		{
			return processTilde;
		}
		public void setTilde(bool tilde)
		{
			processTilde = tilde;
		}
		public bool isFNC1In1stPos()
		{
			return fnc1First;
		}
		public void setFNC1In1stPos(bool fnc1In1stPos)
		{
			fnc1First = fnc1In1stPos;
		}
		public bool isFNC1In2ndPos()
		{
			return fnc1Second;
		}
		public void setFNC1In2ndPos(bool fnc1In2ndPos)
		{
			fnc1Second = fnc1In2ndPos;
		}
		public bool isSupplementary()
		{
			return supplementaryLength > 0;
		}
		public int getSupplementaryLen()
		{
			return supplementaryLength;
		}
		public void setSupplementaryLen(int supplementaryLen)
		{
			supplementaryLength = supplementaryLen;
		}
	}
}
