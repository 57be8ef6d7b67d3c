namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{

	internal class A03
	{
		private bool tilde;

		private bool fnc1In1stPos;

		private bool fnc1In2ndPos;

		private int supplementaryLen;

		public A03()
		{
			this.tilde = false;
			this.fnc1In1stPos = false;
			this.fnc1In2ndPos = false;
			this.supplementaryLen = 0;
		}

		public bool IsTilde()
		{
			return this.tilde;
		}

		public void setTilde(bool tilde)
		{
			this.tilde = tilde;
		}

		public bool isFNC1In1stPos()
		{
			return this.fnc1In1stPos;
		}

		public void setFNC1In1stPos(bool fnc1In1stPos)
		{
			this.fnc1In1stPos = fnc1In1stPos;
		}

		public bool isFNC1In2ndPos()
		{
			return this.fnc1In2ndPos;
		}

		public void setFNC1In2ndPos(bool fnc1In2ndPos)
		{
			this.fnc1In2ndPos = fnc1In2ndPos;
		}

		public bool isSupplementary()
		{
			return this.supplementaryLen > 0;
		}

		public int getSupplementaryLen()
		{
			return this.supplementaryLen;
		}

		public void setSupplementaryLen(int supplementaryLen)
		{
			this.supplementaryLen = supplementaryLen;
		}
	}
}
