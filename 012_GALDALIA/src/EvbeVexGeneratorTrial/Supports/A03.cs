namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
	/// 
	/// Content: Specifies barcode attributes
	/// 
	internal class A03
	{
		///
		/// Initializing in Constructor
		/// 
		public A03()
		{
			// flags to indicate the '~' is available or not
			tilde = false;
			
			// return value at first char is FNC1
			fnc1In1stPos = false;
			
			// return value at second char is FNC1
			fnc1In2ndPos = false;
		}
		
		private bool tilde;
		
		/// 
		/// Returns a flag which indicates the '~' character available or not.
		/// @return boolean
		/// 
		public bool IsTilde()
		{
			return tilde;
		}
		
		public void setTilde(bool tilde)
		{
			this.tilde = tilde;
		}
		
		/// flag to indicate Function 1 Symbol Character is available for data (SSC or MH etc)
		/// 
		private bool fnc1In1stPos = false;
		
		/// 
		/// Returns a flag whether FUNCTION 1 is in 1st position
		/// @return boolean
		/// 
		public bool isFNC1In1stPos()
		{
			return fnc1In1stPos;
		}
		
		public void setFNC1In1stPos(bool fnc1In1stPos)
		{
			this.fnc1In1stPos = fnc1In1stPos;
		}
		
		/// flag whether FUNCTION 1 is in 2nd position
		/// 
		private bool fnc1In2ndPos = false;
		
		/// 
		/// Returns a flag whether FUNCTION 1 is in 2nd position
		/// @return
		/// 
		public bool isFNC1In2ndPos()
		{
			return fnc1In2ndPos;
		}
		
		public void setFNC1In2ndPos(bool fnc1In2ndPos)
		{
			this.fnc1In2ndPos = fnc1In2ndPos;
		}
		
		/// Length of the supplementary data.
		/// 
		private int supplementaryLen = 0;
		
		///
		/// Check whether the barcode has supplementary data or not.
		/// @return boolean
		/// 
		public bool isSupplementary()
		{
			return supplementaryLen > 0;
		}


        ///<summary>
        /// Getter for attribute supplementaryLen.
        /// @return int
        ///</summary>
        public int getSupplementaryLen()
        {
            return supplementaryLen;
        }

        ///
		/// Setter for attribute supplementaryLen.
		/// 
		public void setSupplementaryLen(int supplementaryLen)
		{
			this.supplementaryLen = supplementaryLen;
		}
		
		
	}
}
