using System;
using System.Collections;
using F03 = GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
	/// <summary>
	///  Holds a list of GS1 elements (AI and data) and converts them into codeword sequences.
	/// </summary>
	//=========================================================
	internal class D00
	{
		ArrayList elementList;

		internal static int FNC1_IN_1stPOS = -1;
		internal static int FNC_PLACEHOLDER_CHAR = FNC1_IN_1stPOS;

		/// <summary>
		/// The AIs after which an FNC1 separator is inserted when another element follows.
		/// </summary>
		static private int[] fncReplacedAIs = {
			10, 21, 22, 240, 241, 242, 243, 250, 251, 253, 254, 255, 30, 37,
			3900, 3901, 3902, 3903, 3904, 3905, 3906, 3907, 3908, 3909,
			3910, 3911, 3912, 3913, 3914, 3915, 3916, 3917, 3918, 3919,
			3920, 3921, 3922, 3923, 3924, 3925, 3926, 3927, 3928, 3929,
			3930, 3931, 3932, 3933, 3934, 3935, 3936, 3937, 3938, 3939,
			400, 401, 402, 403, 420, 421, 422, 423, 424, 425, 426, 427,
			7001, 7002, 7003, 7004, 7030, 7031, 7032, 7033, 7034, 7035, 7036, 7037, 7038, 7039,
			710, 711, 712,
			8001, 8002, 8003, 8004, 8005, 8006, 8007, 8008, 8017, 8018, 8019, 8020,
			8100, 8101, 8102, 8110, 8200,
			90, 91, 92, 93, 94, 95, 96, 97, 98, 99
			};

		/// <summary>
		/// constructor
		/// </summary>
		public D00()
		{
			elementList = new ArrayList();
		}

		/// <summary>
		/// copy constructor
		/// </summary>
		/// <param name="gs1Elements"></param>
		public D00(ArrayList gs1Elements) : this()
		{
			if (gs1Elements != null)
			{
				for (int n = 0; n < gs1Elements.Count; n++)
				{
					F03 element = (F03)gs1Elements[n];
					elementList.Add(element);
				}
			}
		}

		internal static bool isFNC1ReplacedAI(int ai)
		{
			int len = fncReplacedAIs.Length;
			for (int n = 0; n < len; n++)
			{
				if (fncReplacedAIs[n] == ai)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		///  add an element to the AI Data Array
		/// </summary>
		/// <param name="anElem"></param>
		/// <returns>the number of elements in the list</returns>
		public int addElement(F03 anElem)
		{
			elementList.Add(anElem);
			return elementList.Count;
		}

		/// <summary>
		/// Return the number of AI-element.
		/// </summary>
		/// <returns> the number of AI-element </returns>
		public int getElementNum()
		{
			if (elementList == null)
			{
				return (0);
			}
			return (elementList.Count);
		}

		/// <summary>
		/// Return the AI-element accoding to the index.
		/// </summary>
		/// <param name="idx"> the index of the AI-element </param>
		/// <returns> the AI-element </returns>
		public F03 getElementAtIndex(int idx)
		{
			if (elementList.Count > idx)
			{
				return (F03)elementList[idx];
			}
			return null;
		}

		public int[] parseElementsToCodewords()
		{
			return parseElementsToCodewords(0);
		}

		/// <summary>
		/// Parse the GS1 elements to code words
		/// </summary>
		/// <param name="offset"></param>
		/// <returns></returns>
		public int[] parseElementsToCodewords(int offset)
		{
			int elementNum = getElementNum();
			if (elementNum <= 0)
			{
				return null;
			}

			if (offset >= elementNum)
			{
				return null;
			}

			ArrayList tmp = new ArrayList();

			for (int n = offset; n < elementNum; n++)
			{
				F03 elem = (F03)elementList[n];
				string ai = elem.getAIStr();
				for (int i = 0; i < ai.Length; i++)
				{
					tmp.Add((int)ai[i]);
				}

				string data = elem.getDataContent();
				for (int k = 0; k < data.Length; k++)
				{
					tmp.Add((int)data[k]);
				}

				if (n != elementNum - 1)
				{
					int AI = elem.getAIValue();
					int V = fncReplacedAIs.Length;
					for (int i = 0; i < V; i++)
					{
						if (AI == fncReplacedAIs[i])
						{
							tmp.Add(FNC1_IN_1stPOS);
							break;
						}
					}
				}
			}//end of for loop

			int[] retCws = new int[tmp.Count];
			for (int n = 0; n < tmp.Count; n++)
			{
				retCws[n] = (int)tmp[n];
			}

			return retCws;
		}

		public ArrayList parseElementsToDataSeq(int startIdx)
		{
			if (getElementNum() == 0)
			{
				return null;
			}

			int lastIdx = elementList.Count - startIdx;
			return parseElementsToDataSeq(startIdx, lastIdx, true);
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="startIdx"></param>
		/// <param name="elemNum"></param>
		/// <param name="fFNC1">whether the first element is bound to FNC1</param>
		/// <returns></returns>
		public ArrayList parseElementsToDataSeq(int startIdx, int elemNum, bool fFNC1)
		{
			ArrayList retList = new ArrayList();
			for (int n = 0; n < elemNum; n++)
			{
				F03 aE = (F03)elementList[n + startIdx];
				string ai = aE.getAIStr();
				for (int i = 0; i < ai.Length; i++)
				{
					retList.Add((int)ai[i]);
				}

				string data = aE.getDataContent();
				for (int i = 0; i < data.Length; i++)
				{
					retList.Add((int)data[i]);
				}

				if (n < elemNum - 1)
				{
					try
					{
						int tmpAIval = Convert.ToInt32(ai);
						if (isFNC1ReplacedAI(tmpAIval))
						{
							retList.Add(FNC1_IN_1stPOS);
						}
					}
					catch (Exception ee)
					{
					}
				}

			}//end of for loop

			return retList;
		}
	}
}
