/*
 * Holds encoding options for a barcode: tilde processing, FNC1 in the first or second position,
 * and a supplement length; the constructor turns every option off and sets the length to 0.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
	/// <summary>
	///  <description>
	///  입력문자열에 대한 2차원 바코드 인코딩에 대한 설정 정보
	///  </description>
	/// </summary>
	class A03
	{
		private bool tildeEnabled;
		private bool fnc1First;
		private bool fnc1Second;
		private int supplementLength;

		public A03()
		{
			tildeEnabled = false;
			fnc1First = false;
			fnc1Second = false;
			supplementLength = 0;
		}

		public bool IsTilde()
		{
			return tildeEnabled;
		}

		public void setTilde(bool tilde)
		{
			tildeEnabled = tilde;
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

		/// <summary>
		/// Any positive length counts as a supplement; 0 or a negative value does not.
		/// </summary>
		public bool isSupplementary()
		{
			return supplementLength > 0;
		}

		public int getSupplementaryLen()
		{
			return supplementLength;
		}

		public void setSupplementaryLen(int supplementaryLen)
		{
			supplementLength = supplementaryLen;
		}
	}
}
