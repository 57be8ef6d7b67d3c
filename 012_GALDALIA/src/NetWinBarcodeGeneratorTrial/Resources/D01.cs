using System;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
	/// <summary>
	/// Reads a GS1 message written as "(AI)data(AI)data..." into its elements: a D00 of D02 items.
	/// </summary>
	internal class D01
	{
		/// <summary>
		/// Returns null when the message is not a sequence of bracketed AIs (2 to 4 digits) each
		/// followed by data.
		/// </summary>
		public static D00 ckg(int[] msgValSeq)
		{
			if (msgValSeq == null || msgValSeq.Length == 0)
				return null;
			D00 message = new D00();
			int pos = 0;
			while (pos < msgValSeq.Length)
			{
				int close = Array.IndexOf(msgValSeq, (int)')', pos);
				if (msgValSeq[pos] != '(' || close < 0)
					return null;
				string ai = toText(msgValSeq, pos + 1, close);
				if (ai.Length < 2 || ai.Length > 4)
					return null;
				foreach (char c in ai)
				{
					if (c < '0' || c > '9')
						return null;
				}
				int next = Array.IndexOf(msgValSeq, (int)'(', close + 1);
				if (next < 0)
					next = msgValSeq.Length;
				if (next == close + 1)
					return null;
				message.addElement(new D02(ai, toText(msgValSeq, close + 1, next)));
				pos = next;
			}
			return message;
		}

		private static string toText(int[] values, int from, int to)
		{
			string text = "";
			for (int i = from; i < to; i++)
			{
				text += (char)values[i];
			}
			return text;
		}
	}
}
