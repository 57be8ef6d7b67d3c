namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
	/// <summary> Keeps the options of an encoding process: tilde handling,
	/// FNC1 positions and the supplementary length.
	/// </summary>
	internal class EncoderOptionsBase
	{
        #region "Fields"
        private bool bTilde;
        private bool bFNC1In1stPos;
        private bool bFNC2In2ndPos;
        private int nSupplementaryLen;
        #endregion

        #region "Construction function"

        public EncoderOptionsBase() 
		{
			bTilde = false;
			bFNC1In1stPos = false;
            bFNC2In2ndPos = false;
            nSupplementaryLen = 0;
        }

		/// <returns> true: use Tilde("~") to identify special charactor</returns>
		public bool IsTilde()
		{
			return bTilde;
		}

		/// <param name="tilde">Enable Tilde("~")</param>
		public void setTilde(bool tilde)
		{
			bTilde = tilde;
		}

		/// <returns> Does this have FNC1 at beginning of data</returns>
		public bool isFNC1In1stPos()
		{
			return bFNC1In1stPos;
		}

		/// <param name="fnc1In1stPos">Indicate whether FNC1 is at beginning of data</param>
		public void setFNC1In1stPos(bool fnc1In1stPos)
		{
			bFNC1In1stPos = fnc1In1stPos;
		}

		public bool isFNC1In2ndPos()
		{
            return bFNC2In2ndPos;
		}

		public void setFNC1In2ndPos(bool fnc1In2ndPos)
		{
            bFNC2In2ndPos = fnc1In2ndPos;
		}

		public bool isSupplementary()
		{
			return nSupplementaryLen > 0;
		}

		public int getSupplementaryLen()
		{
			return nSupplementaryLen;
		}

		public void setSupplementaryLen(int supplementaryLen)
		{
            nSupplementaryLen = supplementaryLen;
		}
		#endregion
	}
}
