/*
 * Holds an AI string with its data content and returns them as an int and as a list of character
 * codes.
 */
using System;
using System.Collections;

namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
	internal class F03
	{
		private string mAIStr;
		private string mDataContent;
		public F03(string aiStr, string dataContent)
		{
			mAIStr = aiStr;
			mDataContent = dataContent;
		}

		public string getAIStr()
		{
			return mAIStr;
		}

		public string getDataContent()
		{
			return mDataContent;
		}

		/// <summary>
		/// Returns 0 when int.Parse throws on null, non-numeric or out-of-range text, so 00 and a
		/// failed parse both give 0.
		/// </summary>
		public int getAIValue()
		{
			int value = 0;
			try
			{
				value = int.Parse(mAIStr);
				return value;
			}
			catch (Exception)
			{}
			return 0;
		}

		/// <summary>
		/// Null and empty content both give null; e.g. AB gives a list holding 65 and 66.
		/// </summary>
		public ArrayList getDataContentArray()
		{
			if (mDataContent == null)
				return null;
			if (mDataContent.Length == 0)
				return null;
			ArrayList dataContentSeq = new ArrayList();
			for (int i=0; i<mDataContent.Length; i++)
			{
				dataContentSeq.Add((int)(mDataContent[i]));
			}
			return dataContentSeq;
		}
	}
}
