using System;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
	/// <summary>
	/// The message to encode: the main data, the supplementary (add-on) data and the composite data
	/// as character values, the validated values, the control functions and the feature settings.
	/// The supplement follows the main data behind a function character: 0x2A0001 before a
	/// two-digit add-on, 0x2A0002 before a five-digit one.
	/// </summary>
	internal class C01
	{
		private const int FUNCTION_CHARACTER_MIN = 0x2A0000;
		private const int SUPPLEMENT_2 = 0x2A0001;
		private const int SUPPLEMENT_5 = 0x2A0002;

		private String rawMsg;
		private String rawSMsg;
		private String rawCCMsg;
		private int[] msgValSeq;
		private int[] validMsgValSeq;
		private int[] ccMsgValSeq;
		private C02 ctrlFuncMgr;
		private C03 featureSupport;

		public C01()
		{
			rawMsg = "";
			rawSMsg = "";
			rawCCMsg = "";
			msgValSeq = new int[0];
			validMsgValSeq = new int[0];
			ccMsgValSeq = new int[0];
			ctrlFuncMgr = new C02();
			featureSupport = new C03();
		}

		public void setData(String data, String sData, String ccData)
		{
			rawMsg = (data == null) ? "" : data;
			rawSMsg = (sData == null) ? "" : sData;
			rawCCMsg = (ccData == null) ? "" : ccData;
			ctrlFuncMgr.reset();
			featureSupport.setSupplementaryLen(rawSMsg.Length);

			int[] main = toValues(rawMsg);
			if (rawSMsg.Length > 0)
			{
				int[] sup = toValues(rawSMsg);
				msgValSeq = new int[main.Length + 1 + sup.Length];
				Array.Copy(main, 0, msgValSeq, 0, main.Length);
				msgValSeq[main.Length] = (sup.Length <= 2) ? SUPPLEMENT_2 : SUPPLEMENT_5;
				Array.Copy(sup, 0, msgValSeq, main.Length + 1, sup.Length);
			}
			else
			{
				msgValSeq = main;
			}
			validMsgValSeq = msgValSeq;
			ccMsgValSeq = toValues(rawCCMsg);
		}

		private static int[] toValues(String text)
		{
			int[] values = new int[text.Length];
			for (int i = 0; i < text.Length; i++)
			{
				values[i] = text[i];
			}
			return values;
		}

		/// <summary>
		/// Drops every function character from the sequence.
		/// </summary>
		public static int[] filterFunctionCharacter(int[] srcValSeq)
		{
			return filterFunctionCharacter(srcValSeq, -1);
		}

		/// <summary>
		/// Drops every function character from the sequence except the one given.
		/// </summary>
		public static int[] filterFunctionCharacter(int[] srcValSeq, int keepVal)
		{
			if (srcValSeq == null)
				return new int[0];
			int count = 0;
			foreach (int val in srcValSeq)
			{
				if (val < FUNCTION_CHARACTER_MIN || val == keepVal)
					count++;
			}
			int[] result = new int[count];
			int pos = 0;
			foreach (int val in srcValSeq)
			{
				if (val < FUNCTION_CHARACTER_MIN || val == keepVal)
					result[pos++] = val;
			}
			return result;
		}

		public int[] getMsgValSeq()
		{
			return msgValSeq;
		}

		/// <summary>
		/// The validated main data (true) or the supplementary data behind its separator (false).
		/// </summary>
		public int[] getValidMsgValSeq(bool isMain)
		{
			int sep = Array.FindIndex(validMsgValSeq, v => v == SUPPLEMENT_2 || v == SUPPLEMENT_5);
			if (isMain)
			{
				if (sep < 0)
					return validMsgValSeq;
				int[] main = new int[sep];
				Array.Copy(validMsgValSeq, 0, main, 0, sep);
				return main;
			}
			if (sep < 0)
				return new int[0];
			int[] sup = new int[validMsgValSeq.Length - sep - 1];
			Array.Copy(validMsgValSeq, sep + 1, sup, 0, sup.Length);
			return sup;
		}

		public void setValidMsgValSeq(int[] validMsgValSeq)
		{
			this.validMsgValSeq = validMsgValSeq;
		}

		public int[] getValidCCMsg()
		{
			return ccMsgValSeq;
		}

		public String getRawSMsg()
		{
			return rawSMsg;
		}

		public C02 getCtrlFuncMgr()
		{
			return ctrlFuncMgr;
		}

		public C03 getFeatureSupport()
		{
			return featureSupport;
		}
	}
}
